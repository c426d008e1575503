/*
 * Login choice panel. Each button picks guest or authenticated services on the switcher singleton
 * before loading the Splash scene, so the choice is already set when that scene starts.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using FenbeTec;

public class IdentityServicesPickerPanel : MonoBehaviour {

    // palette
    public Button authenticatedButton;
    public Sprite playGamesIcon;
    public Sprite gameCenterIcon;

	// Use this for initialization
	void Awake () {
           
        // The label is fixed at Awake, on the first Text found under the authenticated button.
        authenticatedButton.GetComponentInChildren<Text>().text = "Play Games";
    }
	
    public void OnGuestClick() {
        IdentityServicesManagerSwitcher.Instance.PickGuestServices();
        SceneManager.LoadScene("Splash");
    }
    public void OnAuthenticatedClick() {
        IdentityServicesManagerSwitcher.Instance.PickAuthenticatedServices();
        SceneManager.LoadScene("Splash");
    }
}
