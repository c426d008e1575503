/*
 * Fills the stats screen once at Start from the PlayerController singleton's counters, so values
 * changed later are not shown until the object starts again. Trophies are derived rather than
 * read: they are the number of tournaments whose win count reached 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatsController : MonoBehaviour {

    public Text shootsText;
    public Text goalsText;
    public Text boxesText;
    public Text targetsText;
    public Text energyUsedText;
    public Text trophiesText;
    public Text powerUpsText;

    // Use this for initialization
    void Start () {

        shootsText.text = PlayerController.playerController.totalShootsStats.ToString();
        goalsText.text = PlayerController.playerController.GoalsStats.ToString();
        boxesText.text = PlayerController.playerController.boxesCollapseStats.ToString();
        targetsText.text = PlayerController.playerController.targetsStats.ToString();
        energyUsedText.text = PlayerController.playerController.energyUsedStats.ToString();
        powerUpsText.text = PlayerController.playerController.powerUpsUsedStats.ToString();

        int tournamentWon = 0;

        for (int i = 0; i < PlayerController.playerController.TournamentWinCount.Length; i++)
        {
            // Example: win counts [3, 1, 4] give 2 trophies; a count of 2 does not count.
            if (PlayerController.playerController.TournamentWinCount[i] >= 3)
            {
                tournamentWon++;
            }
        }

        trophiesText.text = tournamentWon.ToString();


    }
}
