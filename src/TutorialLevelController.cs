/*
 * Runs the tutorial as a chain of phases on top of the regular level flow. After each turn,
 * CheckIfScoreReachedGoal compares the score with the next goal in scoreGoalStep. When the goal is
 * met, PassToNextPhase opens the next localized panel through OpenTutorial, which freezes input
 * and zeroes the score. The middle phases turn the wall, boxes, targets and post modes on one at a
 * time.
 */
using UnityEngine;
using System.Collections.Generic;
using FenbeTec;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class TutorialLevelController : LevelsController {

	public TutorialController tutorialPanelController;
	public Text tutorialDescripcionText;
	/// <summary>
	/// Score goals in phase order; checkScoreGoalStep is the index of the next goal to test.
	/// </summary>
	public List <int> scoreGoalStep;

	private int tutorialStep;
	private int checkScoreGoalStep;

	protected override void Start ()
	{
		base.Start ();
		tutorialDescripcionText.text = LocalizationText.GetText("TutorialWelcomePart1");
		ShootAI.shareAI.disableTouch ();
		ShootAI.shareAI.player.GetComponent<Animator> ().speed = 0;
		shootsText.text = "x";
		pauseEnabled = false;
		tutorialPanelController.nextPhase = true;
		Shoot.EventDidPrepareNewTurn += CheckIfScoreReachedGoal;
		// Removing CheckShotsLeft after base.Start keeps that handler from running on new turns in
		// this level.
		Shoot.EventDidPrepareNewTurn -= CheckShotsLeft;

	}

	/// <summary>
	/// Removes the handlers from the static shoot and turn events so those events keep no reference
	/// to this destroyed controller.
	/// </summary>
	protected override void OnDestroy ()
	{
		GoalDetermine.EventFinishShoot -= DiscountShoots;
		GoalDetermine.EventFinishShoot -= PostModeShoots;
		Shoot.EventDidPrepareNewTurn -= CheckIfScoreReachedGoal;
	}
	protected override void Update ()
	{
		scoreText.text = PlayerController.playerController.levelCurrentScore[currentSceneIndex].ToString();
	}

	public override void RetryLevel()
	{
		// Time.timeScale carries over a scene load, so it is reset first in case the game was
		// paused.
		Time.timeScale = 1;
		Application.LoadLevel(SceneManager.GetActiveScene().buildIndex);
	}

	void CheckIfScoreReachedGoal()
	{
		// Example: with scoreGoalStep = [3, 5], index 0 and a score of 3, the index moves to 1 and
		// the next phase opens. Once the index reaches Count, the score no longer advances phases.
		if(checkScoreGoalStep < scoreGoalStep.Count && scoreGoalStep[checkScoreGoalStep] <= PlayerController.playerController.levelCurrentScore[currentSceneIndex])
		{
			checkScoreGoalStep++;
			PassToNextPhase();
		}
	}

	public override void OnclickDiscountSpecialShoots ()
	{
		DisablePowerUpButtons ();
		superShootParticles.SetActive (true);
		// Unlike the other two power-ups, this one sets _zVelocity directly, scaled by
		// PowerUpIncrement, instead of starting a coroutine.
		ShootAI.shareAI._zVelocity = 50*UpgradeManager.upgradeManager.PowerUpIncrement;
		PlayerController.playerController.powerUpsUsedStats++;
		PlayerDataManager.Instance.BuildAndSavePlayerData ();
		
	}
	
	public override void OnclickDiscountSpecialSmallShoot ()
	{
		DisablePowerUpButtons ();
		superShootSmallParticles.SetActive (true);
		StartCoroutine (WaitParticlesActiveSmall ());
		PlayerController.playerController.powerUpsUsedStats++;
		PlayerDataManager.Instance.BuildAndSavePlayerData ();
		
	}
	
	public override void OnDiscountSpecialBigShoot ()
	{
		DisablePowerUpButtons ();
		superShootBigParticles.SetActive (true);
		StartCoroutine (WaitParticlesActiveBig ());
		PlayerController.playerController.powerUpsUsedStats++;
		PlayerDataManager.Instance.BuildAndSavePlayerData ();
		
	}
		

	public void PassToNextPhase()
	{
		// The step is incremented before the switch, so the first call runs case 1; calls after 10
		// match no case and do nothing.
		tutorialStep++;
		switch(tutorialStep)
		{
			case 1:
				OpenTutorial("TutorialWelcomePart2");
				break;
			case 2:
				OpenTutorial("TutorialUpgradePart1");
				tutorialPanelController.nextPhase = true;
				break;
			case 3:
				OpenTutorial("TutorialUpgradePart2");
				superShootsButton.gameObject.SetActive(true);
				superShootsText.text = "X";
				superShootSmallButton.gameObject.SetActive(true);
				superShootSmallText.text = "X";
				superShootBigButton.gameObject.SetActive(true);
				superShootBigText.text = "X";
				break;
			case 4:
				OpenTutorial("TutorialWall");
				wallKick.isOn = true;
				break;
			// Each mode phase clears the previous mode's flag before calling SetModegame, so only
			// the new mode is on.
			case 5:
				OpenTutorial("TutorialBoxes");
				wallKick.isOn = false;
				boxes = true;
				SetModegame();
				break;
			case 6:
				OpenTutorial("TutorialTargets");
				boxes = false;
				boxesObjects.SetActive(false);
				targets = true;
				SetModegame();
				break;
			case 7:
				OpenTutorial("TutorialPole");
				targetsObjects.SetActive(false);
				targets = false;
				post = true;
				SetModegame();
				break;
			case 8:
				OpenTutorial("Tutorial1vs1Part1");
				tutorialPanelController.nextPhase = true;
				break;
			case 9:
				OpenTutorial("Tutorial1vs1Part2");
				tutorialPanelController.nextPhase = true;
				break;
			case 10:
				OpenTutorial("TutorialEnding");
				tutorialPanelController.exitLevel = true;
				break;
		}
	}

	void OpenTutorial(string text)
	{
		tutorialPanel.SetActive(true);
		pauseEnabled = false;
		// Zeroing the score here makes each scoreGoalStep value count from the start of its phase.
		PlayerController.playerController.levelCurrentScore[currentSceneIndex] = 0;
		ShootAI.shareAI.disableTouch ();
		DisablePowerUpButtons ();
		ShootAI.shareAI.player.GetComponent<Animator> ().speed = 0;
		tutorialDescripcionText.text = LocalizationText.GetText(text);
		// Rewrites each line feed in the localized text as the platform's newline sequence.
		tutorialDescripcionText.text = tutorialDescripcionText.text.Replace("\n",Environment.NewLine);

	}

}
