/*
 * Builds one selection button per team in the level library and tracks which button the player
 * last clicked. It then either buys that team for 3000 coins or makes it the player's team.
 * TeamSelectionButton instances report clicks through the static teamController reference, and
 * Update rewrites the action button's label and price every frame from the clicked button's state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class TeamController : MonoBehaviour {
    public static TeamController teamController;
    public GameObject grid;
    public GameObject buttonTeamPrefab;

    public List<GameObject> buttonList;

    public TeamSelectionButton actualTeamButtonSelected;

    public Text textSelectTeam;
    public Text priceSelectTeam;


    public AudioSource purchasedSound;
    public AudioSource failedPurchaseSound;
    public AudioSource selectSound;


    const int teamPrice = 3000;

    void Start(){
        InitializeTeamButtons();
        teamController = this;
    }

    void Update(){
        UpdateTeamPurchaseButtonText();
    }

    /// <summary>
    /// Edits the prefab itself before each Instantiate so every clone copies that team's sprites
    /// and name. Only the first button whose team equals the player's team starts selected and
    /// purchased and becomes the clicked button.
    /// </summary>
    void InitializeTeamButtons(){
        bool firstTime = true;
        foreach(Team team in LevelLibrary.instance.teamList){
            buttonTeamPrefab.GetComponent<Image>().sprite = team.shield;
            buttonTeamPrefab.GetComponent<TeamSelectionButton>().unlockedImage = team.shield;
            buttonTeamPrefab.GetComponent<TeamSelectionButton>().lockedImage = team.lockedShield;
            buttonTeamPrefab.GetComponent<TeamSelectionButton>().team = team.name;

            GameObject newButton = Instantiate(buttonTeamPrefab, grid.transform);
            newButton.transform.localScale = new Vector3(1, 1, 1);
            buttonList.Add(newButton);

            if (firstTime && PlayerController.playerController.teamPlayer == team.name)
            {
                firstTime = false;
                newButton.GetComponent<TeamSelectionButton>().selected = true;
                newButton.GetComponent<TeamSelectionButton>().purchased = true;
                actualTeamButtonSelected = newButton.GetComponent<TeamSelectionButton>();
            } 
        }
    }

    /// <summary>
    /// Clears selected on every button; the clicked button sets its own flag after this returns, so
    /// only it stays highlighted.
    /// </summary>
    public void ResetSelected(TeamSelectionButton buttonClicked){
        foreach(GameObject team in buttonList){
            team.GetComponent<TeamSelectionButton>().selected = false;
        }
        actualTeamButtonSelected = buttonClicked;
    }

    public void SelectOrPurchaseTeam()
    {
        if (!actualTeamButtonSelected.purchased)
            PurchaseTeam();
        else
            SelectTeam();
    }

    public void SelectTeam()
    {
        PlayerController.playerController.teamPlayer = actualTeamButtonSelected.team;
        selectSound.Play();
        LevelLibrary.instance.ScrambleTournamentMaps();
        Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
    }

    public void PurchaseTeam()
    {
        // A purchase does not select the team. The Coins setter saves and raises its event, the
        // team is added to the purchased list, and missions are rechecked. Without enough coins,
        // only the failure sound plays.
        if (ResourcesManager.Coins >= teamPrice){
            ResourcesManager.Coins -= teamPrice;
            PlayerController.playerController.teamsPurchased.Add(actualTeamButtonSelected.team);
            actualTeamButtonSelected.purchased = true;
            purchasedSound.Play();
            Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
            MissionsController.instance.UpdateIncrementalMissionsCheckingStats();
            MainMenuController.mainMenuController.HighlightMissionsButton();
            return;
        }
        failedPurchaseSound.Play();
 
    }

    /// <summary>
    /// Needs actualTeamButtonSelected to be set. It shows the unlock text and 3000 for an
    /// unpurchased team, otherwise Selected or Select with a price of 0.
    /// </summary>
    void UpdateTeamPurchaseButtonText()
    {
        if (!actualTeamButtonSelected.purchased){
            textSelectTeam.text = LocalizationText.GetText("Unlock");
            priceSelectTeam.text = teamPrice.ToString();
        }
        else{
            if (actualTeamButtonSelected.team == PlayerController.playerController.teamPlayer){
                textSelectTeam.text = LocalizationText.GetText("Selected");
                priceSelectTeam.text = "0";
            }
            else{
                textSelectTeam.text = LocalizationText.GetText("Select");
                priceSelectTeam.text = "0";
            }
        }
    }
}
