/*
 * Localizes the initial screen's language and play-button labels on Start. It relabels them when
 * Update detects that LocalizationText reports a different language than the cached one.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizationUpdateComponentTextInitial : MonoBehaviour
{

    public static LocalizationUpdateComponentTextInitial localizationUpdateComponentText;

    private string currentScene;
    public Text languageText;
    public Text playButtonText;

    

    /// <summary>
    /// Baseline for Update's per-frame comparison. It is refreshed just before each relabel.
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
    /// Either label may be unassigned; a null field is simply skipped.
    /// </summary>
    public void SetAllText()
    {
        if (languageText != null)
        {
            languageText.text = LocalizationText.GetText("Language");
        }
        
        if (playButtonText != null)
        {
            playButtonText.text = LocalizationText.GetText("PlayButton");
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
