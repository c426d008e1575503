/*
 * Sets one UI Text once at Start to the localized string for stringKey.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizationUpdateComponentTextInvidual : MonoBehaviour 
{

    public Text text;
    public string stringKey;

    void Start() 
    {
        text.text= LocalizationText.GetText(stringKey);
    }


}
