using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds only a reference to the language label; no logic yet.
/// </summary>
public class OptionsController : MonoBehaviour {
    
    public Text languajeText;
    
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
       
	}
}
