/*
 * Runs startup in a persistent object: ads initialization, then identity login, then loading saved
 * player data, then the scene named by the scene's SplashController. Each step subscribes a
 * handler that removes itself when the result arrives, so each attempt is handled once. A failure
 * opens a message panel or a two-button dialog, and the static click events of these are wired to
 * handlers that restart the failed step after removing both panel subscriptions.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using FenbeTec;
using UnityEngine;

public class PlayerGamesConnection : MonoBehaviour {
    public MessagePanel messagePanelPrefab;
    public DialogMessagePanel dialogMessagePanelPrefab;

    private void Start() {
        // Keeps this object alive through the scene change it triggers at the end of the sequence.
        DontDestroyOnLoad(gameObject);
        // Subscribe before calling Initialize so that a result raised during that call still
        // reaches the handler.
        AdsManager.Instance.OnInitialize += OnAdsInitialized;
        AdsManager.Instance.Initialize();
    }

    private void OnAdsInitialized(bool initialized) {
        // One-shot subscription: OnMessagePanelAdsOk adds it again on retry, so removing it here
        // prevents double delivery.
        AdsManager.Instance.OnInitialize -= OnAdsInitialized;
        if (initialized) {
            IdentityServicesManager.Instance.OnLogIn += OnLoggedIn;
            IdentityServicesManager.Instance.LogIn();
        } else {
            ShowMessagePanel("Unable to download ads data.", OnMessagePanelAdsOk);
        }
    }

    private void OnLoggedIn(RequestResult result) {
        Debug.Log("OnLoggedIn");
        IdentityServicesManager.Instance.OnLogIn -= OnLoggedIn;
        if (result == RequestResult.Success) {
            Debug.Log("PlayerGamesConnection: OnLoggedIn Success");
            PlayerDataManager.Instance.LoadPlayerData(OnGameLoaded);
        } else {
            Debug.Log("OnLoggedIn fail");
            ShowFailConnectionDialogPanel("Unable to connect to Game Services.");
        }
    }

    private void LoadWithDelay () {
        PlayerDataManager.Instance.LoadPlayerData (OnGameLoaded);
    }

    private void OnGameLoaded(int resultCode) {
        Debug.Log("PlayeGamesConnection OnGameLoaded");
        // There are three outcomes: success sets FirstLoad and applies the saved data; empty
        // clears FirstLoad but still moves on; error offers a retry. Any other code leaves the
        // flow waiting.
        if (resultCode == PlayerDataManager.ResultCodeOk) {
            Debug.Log("PlayerGamesConnection OnGameLoaded success");
            PlayerPrefs.SetInt("FirstLoad", 1);
            Debug.Log("Building data player from OnGameLoaded PlayerGamesConnection");
            PlayerDataManager.Instance.UpdateGameWithPlayerData();
            LoadNextScene();
        } else if (resultCode == PlayerDataManager.ResultCodeEmpty) {
            Debug.Log("PlayerGamesConnection OnGameLoaded empty");
            PlayerPrefs.DeleteKey("FirstLoad");
            LoadNextScene();
        } else if (resultCode == PlayerDataManager.ResultCodeError) {
            Debug.Log("PlayerGamesConnection OnGameLoaded fail");
            ShowMessagePanel("Unable to load saved game.", OnMessagePanelConnectionOk);
        }
    }

    private void LoadNextScene() {
        Debug.Log ("LoadNextScene");
        // Needs a SplashController in the current scene, because the target scene name is read
        // from it.
        string scene = FindObjectOfType<SplashController> ().scene;
        SceneManager.LoadScene(scene);
    }

    private void ShowMessagePanel(string message, MessagePanel.OKButtonClickAction action) {
        Debug.Log ("ShowMessagePanel");
        Canvas canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
        // The panel is parented to the object named Canvas with worldPositionStays false, so it
        // takes its layout from the canvas, and its scale is reset to 1.
        MessagePanel messagePanel = Instantiate(messagePanelPrefab);
        messagePanel.transform.SetParent(canvas.transform, false);
        messagePanel.transform.localScale = new Vector3(1, 1, 1);
        messagePanel.Message = message;
        // OnOKButtonClick is static, so a handler added here must be removed later; each OK
        // handler removes both handlers, whichever one was added.
        MessagePanel.OnOKButtonClick += action;
    }

    private void ShowFailConnectionDialogPanel(string message) {
        Debug.Log("ShowFailConnectionDialogPanel");
        Canvas canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
        DialogMessagePanel dialogMessagePanel = Instantiate(dialogMessagePanelPrefab);
        dialogMessagePanel.transform.SetParent(canvas.transform, false);
        dialogMessagePanel.transform.localScale = new Vector3(1, 1, 1);
        dialogMessagePanel.Message = message;
        dialogMessagePanel.transform.Find("ConnectButton/Text").GetComponent<Text>().text = "Play Local";
        dialogMessagePanel.transform.Find("CancelButton/Text").GetComponent<Text>().text = "Retry";

        // Removing before adding keeps at most one copy of each handler when the dialog is shown
        // again after repeated login failures.
        DialogMessagePanel.OnOKButtonClick -= SwitchToLocalAction;
        DialogMessagePanel.OnCancelButtonClick -= RetryConnectionAction;

        DialogMessagePanel.OnOKButtonClick += SwitchToLocalAction;
        DialogMessagePanel.OnCancelButtonClick += RetryConnectionAction;
    }

    private void SwitchToLocalAction() {
        Debug.Log("SwitchToLocalAction");
        DialogMessagePanel.OnOKButtonClick -= SwitchToLocalAction;
        DialogMessagePanel.OnCancelButtonClick -= RetryConnectionAction;

        // OnLogIn is removed before the switch to guest services and added again after it, so the
        // handler ends up attached to whatever Instance returns once the switch is done.
        IdentityServicesManager.Instance.OnLogIn -= OnLoggedIn;
        IdentityServicesManagerSwitcher.Instance.PickGuestServices();
        IdentityServicesManager.Instance.OnLogIn += OnLoggedIn;
        IdentityServicesManager.Instance.LogIn();
    }

    private void RetryConnectionAction() {
        Debug.Log("RetryConnectionAction");
        DialogMessagePanel.OnOKButtonClick -= SwitchToLocalAction;
        DialogMessagePanel.OnCancelButtonClick -= RetryConnectionAction;

        // No removal is needed here, because OnLoggedIn removed itself when the failed result
        // arrived.
        IdentityServicesManager.Instance.OnLogIn += OnLoggedIn;
        IdentityServicesManager.Instance.LogIn();
    }

    private void OnMessagePanelConnectionOk() {
        Debug.Log("OnMessagePanelConnectionOk");
        MessagePanel.OnOKButtonClick -= OnMessagePanelConnectionOk;
        MessagePanel.OnOKButtonClick -= OnMessagePanelAdsOk;

        // After a load error the login may still be valid, so only the data load is retried;
        // otherwise the login step runs again.
        if (IdentityServicesManager.Instance.IsLoggedIn) {
            PlayerDataManager.Instance.LoadPlayerData(OnGameLoaded);
        } else {
            IdentityServicesManager.Instance.OnLogIn += OnLoggedIn;
            IdentityServicesManager.Instance.LogIn();
        }
    }

    private void OnMessagePanelAdsOk() {
        Debug.Log("OnMessagePanelAdsOk");
        MessagePanel.OnOKButtonClick -= OnMessagePanelConnectionOk;
        MessagePanel.OnOKButtonClick -= OnMessagePanelAdsOk;

        AdsManager.Instance.OnInitialize += OnAdsInitialized;
        AdsManager.Instance.Initialize();
    }
}
