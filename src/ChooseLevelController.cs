/*
 * Loads whichever scene is named by the string passed to Chooselevel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ChooseLevelController : MonoBehaviour {

    public void Chooselevel(string level)
    {
        SceneManager.LoadScene(level);
    }
}
