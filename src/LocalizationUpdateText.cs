/*
 * At Start, fills each listed UI Text with the localized string for its paired key, in list order.
 * The texts are set only then and are not updated afterwards.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class LocalizationUpdateText : MonoBehaviour 
{

	[System.Serializable]
	public struct LocalizationTextGameobject
	{
		public Text textComponent;
		public string textKey;
	}


	public List<LocalizationTextGameobject>  textList; 

	// Use this for initialization
	public void Start () 
	{
		for(int i = 0; i < textList.Count; i++)
		{
			textList[i].textComponent.text = LocalizationText.GetText(textList[i].textKey);
		}
	}

}
