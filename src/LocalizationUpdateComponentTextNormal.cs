using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Rewrites its assigned UI texts in the active language on start and again whenever the language
/// changes, so a running scene follows a language switch.
/// </summary>
public class LocalizationUpdateComponentTextNormal : MonoBehaviour {
	public static LocalizationUpdateComponentTextNormal localizationUpdateComponentText;
	
	private string currentScene;
	
	// The text objects from UI
	public Text bestScoreText, shootsText, scoreText , instructionsTutorialText,continueTutorialText,levelText,recordText,pauseTittleText,musicToggleText,soundToggleText, backToGameText, mainMenu,continueTitleText,shotText,yesText;
	// Save the current language adio to detect some changes
	private string _language = LocalizationText.GetLanguage();

	// Use this for initialization
	void Start ()	{
		SetAllText();
	}

	// Update is called once per frame
	void Update ()	{
		// Polled every frame, so a SetLanguage call from any script is picked up within one frame.
		if (LocalizationText.GetLanguage() != _language)	{
			_language = LocalizationText.GetLanguage();
			SetAllText();
		}
	}

	// Set language values to the Text objects
	public void SetAllText ()	{
		// Each field is optional; a scene assigns only the texts it shows, and unassigned ones are
		// skipped.
		if (bestScoreText != null)	{
			bestScoreText.text = LocalizationText.GetText("Best");
		}
		if (shootsText != null)	{
			shootsText.text = LocalizationText.GetText("Shoots");
		}
		
		if (scoreText != null)	{
			scoreText.text = LocalizationText.GetText("Score");
		}
		if (instructionsTutorialText != null)	{
			instructionsTutorialText.text = LocalizationText.GetText("Tutorialinstrucctions");
		}
		if (continueTutorialText != null)	{
			continueTutorialText.text = LocalizationText.GetText("ContinueTutorialInstructions");
		}
		
		if (levelText != null)	{
			levelText.text = LocalizationText.GetText("Level");
		}
		if (recordText != null)	{
			recordText.text = LocalizationText.GetText("Record");
		}
		if (pauseTittleText != null) {
			pauseTittleText.text = LocalizationText.GetText("PauseTittle");
		}
		if (musicToggleText != null)	{
			musicToggleText.text = LocalizationText.GetText("MusicToggle");
		}
		if (soundToggleText != null)	{
			soundToggleText.text = LocalizationText.GetText("SoundToggle");
		}
		if (backToGameText != null)	{
			backToGameText.text = LocalizationText.GetText("BackToGame");
		}
		if (mainMenu != null)	{
			mainMenu.text = LocalizationText.GetText("MainMenu");
		}
		if (continueTitleText != null)	{
			continueTitleText.text = LocalizationText.GetText("ContinueTitle");
		}
		if (shotText != null) {
			shotText.text = LocalizationText.GetText("Shot");
		}

		if (yesText != null) {
			yesText.text = LocalizationText.GetText("Yes");
		}
	}

	// Define the button method to change the languages adio to english
	public void setLanguageEnglish ()	{
		// Only the language code is stored here; the visible texts change on the next Update of
		// every such component.
		LocalizationText.SetLanguage("EN");
	}

	// Define the button method to change the languages adio to spanish
	public void setlanguageSpanish ()	{
		LocalizationText.SetLanguage("ES");
	}
}
