/*
 * Forwards the given string straight to Application.OpenURL.
 */
using UnityEngine;
using UnityEngine.UI;

public class PublicityController : MonoBehaviour {

    public void SetUrlorLink(string url)
    {
        Application.OpenURL(url);
    }
}
