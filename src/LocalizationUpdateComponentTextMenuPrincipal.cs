/*
 * Localizes every assigned main-menu label through LocalizationText on Start and again whenever
 * Update sees the language differ from the cached _language. SetAllText then asks the mission
 * panel to refresh its own text. The two setters switch LocalizationText's language and then
 * rebuild player data through the PlayerDataManager singleton. The visible labels change only on
 * the following Update, if GetLanguage then reports the new value.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizationUpdateComponentTextMenuPrincipal : MonoBehaviour
{

    public static LocalizationUpdateComponentTextMenuPrincipal localizationUpdateComponentText;

    /// <summary>
    /// Unlike the labels, this is not null-checked. SetAllText always calls UpdateText on it, so it
    /// must be assigned before Start or any language change.
    /// </summary>
    public MissionPanelGridController missionPanel;
    private string currentScene;
    public Text languageText;
    public Text musicMenuText;
    public Text effectsMusictext;
    public Text shopTittleText;
    public Text thophiesTittleText;
    public Text completeThrophiestext;
    public Text rouletteTittleText;
    public Text respinCashText;
    public Text respinVideoText;
    public Text spinButtonText;
    public Text statsTittleText;
    public Text upgradesTittleText;
    public Text potencyText;
    public Text controlText;
    public Text effecttext;
    public Text moreShootstext;
    public Text dianaLevelTittleText;
    public Text levelText;
    public Text recordText;
    public Text playButtonText;
    public Text equipmentTittleText;
    public Text equipment1text;
    public Text equipment2Text;
    public Text UnlockText;
    public Text championshipTittleText;
    public Text championshipButtonText;
    public Text tutorialText;
    public Text missionTitleText;
    public Text mainMenu;

    public Text shootsText;
    public Text goalsText;
    public Text boxesText;
    public Text targetText;
    public Text energyUseText;
    public Text throphiesText;
    public Text powerUpsText;


    /// <summary>
    /// Snapshot of the language at construction. Update compares the live value against it so the
    /// menu is relabelled once per change.
    /// </summary>
    private string _language = LocalizationText.GetLanguage();

    void Start()
    {
        SetAllText();
    }

    // Update is called once per frame
    void Update()
    {
        // Polled every frame because nothing in this class is notified of a language change. The
        // string comparison keeps SetAllText from running on every frame.
        if (LocalizationText.GetLanguage() != _language)        {
                _language = LocalizationText.GetLanguage();
                SetAllText();
            }
    }

    /// <summary>
    /// Each label is optional; a null reference just skips its key, so a scene can wire only the
    /// labels it shows.
    /// </summary>
    public void SetAllText()
    {

        if (languageText != null)
            languageText.text = LocalizationText.GetText("Language");
        if (musicMenuText != null)
            musicMenuText.text = LocalizationText.GetText("MusicMenu");
        if (effectsMusictext != null)
            effectsMusictext.text = LocalizationText.GetText("MusicEffects");
        if (shopTittleText != null)
            shopTittleText.text = LocalizationText.GetText("ShopTittle");
        if (thophiesTittleText != null)
            thophiesTittleText.text = LocalizationText.GetText("ThrophiesTittle");
        if (completeThrophiestext != null)
            completeThrophiestext.text = LocalizationText.GetText("CompleteThrophies");
        if (rouletteTittleText != null)
            rouletteTittleText.text = LocalizationText.GetText("RouletteTittle");
        if (respinCashText != null)
            respinCashText.text = LocalizationText.GetText("RespinCash");
        if (respinVideoText != null)
            respinVideoText.text = LocalizationText.GetText("RespinVideo");
        if (spinButtonText != null)
            spinButtonText.text = LocalizationText.GetText("SpinButton");
        if (statsTittleText != null)
            statsTittleText.text = LocalizationText.GetText("StatsTittle");
        if (upgradesTittleText != null)
            upgradesTittleText.text = LocalizationText.GetText("UpgradesTittle");
        if (potencyText != null)
            potencyText.text = LocalizationText.GetText("Potency");
        if (controlText != null)
            controlText.text = LocalizationText.GetText("Control");
        if (effecttext != null)
            effecttext.text = LocalizationText.GetText("Effect");
        if (moreShootstext != null)
            moreShootstext.text = LocalizationText.GetText("MoreShoots");
        if (dianaLevelTittleText != null)
            dianaLevelTittleText.text = LocalizationText.GetText("DianaLevelTittle");
        if (levelText != null)
            levelText.text = LocalizationText.GetText("Level");
        if (recordText != null)
            recordText.text = LocalizationText.GetText("Record");
        if (playButtonText != null)
            playButtonText.text = LocalizationText.GetText("PlayButton");
        if (equipmentTittleText != null)
            equipmentTittleText.text = LocalizationText.GetText("EquipmentTittle");
        if (equipment1text != null)
            equipment1text.text = LocalizationText.GetText("Equipment1");
        if (equipment2Text != null)
            equipment2Text.text = LocalizationText.GetText("Equipment2");
        if (championshipTittleText != null)
            championshipTittleText.text = LocalizationText.GetText("Championship");
        // Reuses the PlayButton key, so this button shows the same word as playButtonText.
        if (championshipButtonText != null)
            championshipButtonText.text = LocalizationText.GetText("PlayButton");

        // Several keys below differ from their field names, e.g. energyUseText reads EnergyUsed
        // and throphiesText reads Trophies. Search by key, not by field, when editing
        // translations.
        if (shootsText != null)
            shootsText.text = LocalizationText.GetText("Shoots");
        if (goalsText != null)
            goalsText.text = LocalizationText.GetText("Goals");
        if (boxesText != null)
            boxesText.text = LocalizationText.GetText("Boxes");
        if (targetText != null)
            targetText.text = LocalizationText.GetText("Targets");
        if (energyUseText != null)
            energyUseText.text = LocalizationText.GetText("EnergyUsed");
        if (throphiesText != null)
            throphiesText.text = LocalizationText.GetText("Trophies");
        if (powerUpsText != null)
            powerUpsText.text = LocalizationText.GetText("PowerUps");
        if (tutorialText != null)
            tutorialText.text = LocalizationText.GetText("TutorialDesc");
        if (missionTitleText != null)
            missionTitleText.text = LocalizationText.GetText("Missions");

        if (mainMenu != null)
            mainMenu.text = LocalizationText.GetText("MainMenu");

		// Runs last and unguarded, after every label above is set. It hands the mission panel's
		// text to MissionPanelGridController.UpdateText.
		missionPanel.UpdateText ();
    }
    public void setLanguageEnglish()
    {
        // The language is set before BuildAndSavePlayerData runs, so the player data is rebuilt
        // after the switch. The labels follow on the next Update.
        LocalizationText.SetLanguage("EN");
        Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
    }
    public void setlanguageSpanish()
    {
        // Same order as the English setter: switch to ES first, then rebuild player data.
        LocalizationText.SetLanguage("ES");
        Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
    }
}
