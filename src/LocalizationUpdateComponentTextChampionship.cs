/*
 * Localizes the championship screen's title, pause panel, audio toggles, back-to-game and
 * main-menu labels. Start writes them once. After that, Update compares the live LocalizationText
 * language with a cached copy each frame and calls SetAllText again only when they differ. The
 * language setters write nothing themselves, so their effect reaches the labels through that
 * Update check.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizationUpdateComponentTextChampionship : MonoBehaviour
{

    public static LocalizationUpdateComponentTextNormal localizationUpdateComponentText;

    private string currentScene;
    
    public Text championshipTittleText;
    public Text pauseTittleText;
    public Text musicToggleText;
    public Text soundToggleText;
    public Text backToGameText;
    public Text mainMenu;


    /// <summary>
    /// Cached language. When it differs from the live value, Update calls SetAllText and refreshes
    /// the cache first, so one change triggers one rewrite.
    /// </summary>
    private string _language = LocalizationText.GetLanguage();

    // Use this for initialization
    void Start()
    {
        SetAllText();
    }

    // Update is called once per frame
    void Update()
    {
        if (LocalizationText.GetLanguage() != _language)
        {
            _language = LocalizationText.GetLanguage();
            SetAllText();
        }
    }

    /// <summary>
    /// Every label is null-checked, so unassigned Inspector fields are left untouched instead of
    /// throwing.
    /// </summary>
    public void SetAllText()
    {
        
        if (championshipTittleText != null)
        {
            championshipTittleText.text = LocalizationText.GetText("Championship");
        }
        if (pauseTittleText != null)
        {
            pauseTittleText.text = LocalizationText.GetText("PauseTittle");
        }
        if (musicToggleText != null)
        {
            musicToggleText.text = LocalizationText.GetText("MusicToggle");
        }
        if (soundToggleText != null)
        {
            soundToggleText.text = LocalizationText.GetText("SoundToggle");
        }
        if (backToGameText != null)
        {
            backToGameText.text = LocalizationText.GetText("BackToGame");
        }

        if (mainMenu != null)
        {
            mainMenu.text = LocalizationText.GetText("MainMenu");
        }

    }
    public void setLanguageEnglish()
    {
        LocalizationText.SetLanguage("EN");
    }
    public void setlanguageSpanish()
    {
        LocalizationText.SetLanguage("ES");
    }
}
