/*
 * Fills the attached Text with the localized "Loading" string once, in Awake unless AplyText has
 * already run.
 */
using UnityEngine;
using UnityEngine.UI;

public class getTextFromDic : MonoBehaviour {
	Text t;

	public int ID;

	bool textAplied = false;

	// Use this for initialization
	void Awake () {
		if (!textAplied)
			AplyText ();
	}

	public void AplyText () {
		t = GetComponent<Text> ();
		t.text = LocalizationText.GetText ("Loading");
		textAplied = true;
	}
}
