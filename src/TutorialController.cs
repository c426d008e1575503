/*
 * Closes the tutorial panel in one of three ways chosen by two flags: advance the tutorial phase,
 * resume play with power-ups and pause re-enabled, or return to the menu scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialController : MonoBehaviour
{

    public GameObject tutorialPanel;

    public Button continueButton;
    public Button exitButton;

    public bool exitLevel;
    public bool nextPhase;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ExitTutorialPanel()
    {
        // nextPhase takes priority over exitLevel and is cleared first, so each time the flag is
        // set only one advance happens.
        if(nextPhase)
        {
            nextPhase = false;
            this.gameObject.GetComponent<TutorialLevelController>().PassToNextPhase();
        }
        else if (!exitLevel)
        {
            this.gameObject.GetComponent<LevelsController>().EnablePowerUpButtons();
            this.gameObject.GetComponent<LevelsController>().pauseEnabled = true;
            tutorialPanel.SetActive(false);
            ShootAI.shareAI.player.GetComponent<Animator>().speed = 1;
        }
        else
        {
            Application.LoadLevel("MenuScene");
        }
    }
}
