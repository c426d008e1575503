using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using FenbeTec;

/// <summary>
/// Runs a five-shot shoot-out that alternates the user between shooter and goalkeeper and tallies
/// goals for both sides.
/// </summary>
public class ChampionshipController : MonoBehaviour
{
	public GoalKeeperLevel goalKeeperlevel;
	public LevelsController levelsController;
	public Toggle beGK;
	public bool goalKeeperCamera;
	public GameObject beGoalKeeperMoveRight,beGoalkeeperMoveLeft,areaGoalKeeper;
	public int GKDifficultyTournament;
	public int shootsYou = 5;
	public int shootsOpponent = 5;
	public GameObject ResultPanel;
	public Image[] goalOrNotYou;
	public Image[] goalOrNotopponent;
	public Sprite empty,goalSprite,notGoalSprite;
	public int shootsGoalYou = 0;
	public int shootsOpponentGoal = 0;

	// Use this for initialization
	void Start ()
	{
		GoalDetermine.EventFinishShoot += ShowFinishGoalPlayer; 

		// Centers the ball before the first shot.
		Shoot.share.BallPositionX = 0;
		Shoot.share.BallPositionZ = 0;
		
	}
	//Se establecen los resultados que van apareciendo conforme se va jugando
	public void ShowFinishGoalPlayer(bool gol, Area area){
		Debug.Log ("gol: " + gol + "Area: " + area);
		// The toggle tells whose shot ended: off means the user shot, on means the user kept goal
		// against the AI.
		if (gol && !beGK.isOn) {
			// Schedules the AI's shot after the user's, with the view switched to goalkeeper.
			StartCoroutine (WaitToRegenerateGoal ());
			shootsGoalYou++;
			// Counts down before indexing, so five shots fill slots 4 to 0; a sixth result would
			// go out of range.
			shootsYou -= 1;
			goalOrNotYou [shootsYou].sprite = goalSprite;

			GoalKeeperView ();
			goalKeeperCamera = false;
		
		} else if (!gol && !beGK.isOn) {
			StartCoroutine (WaitToRegenerateGoal ());
			shootsYou -= 1;
			goalOrNotYou [shootsYou].sprite = notGoalSprite;
			GoalKeeperView ();
			goalKeeperCamera = false;
		
		} else if (gol && beGK.isOn) {
			shootsOpponentGoal++;
			shootsOpponent -= 1;	
			goalOrNotopponent [shootsOpponent].sprite = goalSprite;
			PlayerView ();
			goalKeeperCamera = true;

		} else if (!gol && beGK.isOn) {
			shootsOpponent -= 1;	
			goalOrNotopponent [shootsOpponent].sprite = notGoalSprite;
			PlayerView ();
			goalKeeperCamera = true;
		}

	}
		
	void OnDestroy () {
		GoalDetermine.EventFinishShoot -= ShowFinishGoalPlayer;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Reapplied every frame, so changes to the tournament difficulty take effect at once.
		goalKeeperlevel.setLevel (GKDifficultyTournament);
	}

	// Método para que el usuario pase el rol a ser el portero
	void GoalKeeperView () {
		// The toggle and goalkeeper move buttons come on only after the 3-second skin change in
		// Wait.
		StartCoroutine (Wait ());
		ShootAI.shareAI.willBeShootByUser = false;
		areaGoalKeeper.SetActive (false);
		goalKeeperCamera = true;
	}

	// Método para que el usuario pase el rol a ser el jugador
	void PlayerView () {
		ShootAI.shareAI.willBeShootByUser = true;
		ShootAI.shareAI.changeToRivalSkin = false;
		beGK.isOn = false;
		beGoalKeeperMoveRight.SetActive (false);
		beGoalkeeperMoveLeft.SetActive (false);
		areaGoalKeeper.SetActive (true);
		goalKeeperCamera = false;
	}
	//Wait for the player to fell accurate action on shoot
	IEnumerator  WaitToRegenerateGoal(){
		Debug.Log ("Entra esperar");
		yield return new WaitForSeconds(6.5f);
		Shoot.share.player.GetComponent <Animator> ().speed = 1;
		yield return new WaitForSeconds(1f);
		ShootAI.shareAI.shoot ();
		yield return new WaitForSeconds(2f);
		Debug.Log ("Tiempo listo");
		
	}
	//Wait for the change of skin as rival  
	IEnumerator  Wait(){
		Debug.Log ("Entra esperar");
		ShootAI.shareAI.changeToRivalSkin = true;
		yield return new WaitForSeconds(3f);
		beGK.isOn = true;
		beGoalKeeperMoveRight.SetActive (true);
		beGoalkeeperMoveLeft.SetActive (true);
		Debug.Log ("Tiempo listo");
		
	}
}
