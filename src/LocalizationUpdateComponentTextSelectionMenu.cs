using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LocalizationUpdateComponentTextSelectionMenu : MonoBehaviour {
	public static LocalizationUpdateComponentTextInitial localizationUpdateComponentText;

	private string currentScene;

	// The text objects from UI
	public Text historyModeText, privacyTermsText, achievementsText;


	// Save the current language adio to detect some changes
	private string _language = LocalizationText.GetLanguage();
	// Use this for initialization
	void Start ()	{
		SetAllText();
	}

	// Update is called once per frame
	void Update ()	{
		if (LocalizationText.GetLanguage() != _language)	{
			_language = LocalizationText.GetLanguage();
			SetAllText();
		}
	}

	// Set language values to the Text objects
	public void SetAllText ()	{
		// Only historyModeText is null-checked; the other two fields are written whenever it is
		// assigned.
		if (historyModeText != null)	{
			historyModeText.text = LocalizationText.GetText("HistoryMode");
			privacyTermsText.text = LocalizationText.GetText("Privacy");
			achievementsText.text= LocalizationText.GetText ("Achievements");
		}
	}

	// Define the button method to change the languages adio to english
	public void setLanguageEnglish ()	{
		LocalizationText.SetLanguage("EN");
	}

	// Define the button method to change the languages adio to spanish
	public void setlanguageSpanish ()	{
		// The texts refresh on the next Update, not inside this call.
		LocalizationText.SetLanguage("ES");
	}
}
