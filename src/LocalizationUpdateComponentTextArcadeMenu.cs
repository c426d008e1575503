/*
 * Fills the arcade menu's mode and main-menu labels with LocalizationText strings on Start, then
 * rewrites them whenever Update sees that LocalizationText.GetLanguage differs from the cached
 * _language. The two setters only call SetLanguage. If that call changes GetLanguage, the labels
 * are relabelled on the next Update, not inside the setter.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizationUpdateComponentTextArcadeMenu : MonoBehaviour
{

    public static LocalizationUpdateComponentTextInitial localizationUpdateComponentText;

    private string currentScene;
    public Text normalMode;
    public Text boxesMode;
    public Text wallMode;
    public Text targetsMode;
    public Text postMode;
    public Text mainMenu;


    /// <summary>
    /// Taken at construction. Update compares against it so SetAllText runs once per language
    /// change rather than every frame.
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
    /// A null label is skipped, so a scene may wire any subset of these fields.
    /// </summary>
    public void SetAllText()
    {
        if (normalMode != null)
        {
            normalMode.text = LocalizationText.GetText("NormalMode");
        }
        if (boxesMode != null)
        {
            boxesMode.text = LocalizationText.GetText("BoxesMode");
        }
        if (wallMode != null)
        {
            wallMode.text = LocalizationText.GetText("WallMode");
        }

        if (targetsMode != null)
        {
            targetsMode.text = LocalizationText.GetText("TargetsMode");
        }
        if (postMode != null)
        {
            postMode.text = LocalizationText.GetText("PostMode");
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
