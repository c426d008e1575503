/*
 * Registers for the ads manager's initialization callback before starting initialization, and
 * drops that handler on its first call.
 */
using UnityEngine;
using FenbeTec;



public class AdsController : MonoBehaviour {

	public AdsController ()
	{
	}

	// Use this for initialization
	void Start ()
	{
		// Subscribing first means a callback raised inside `Initialize` still reaches this
		// handler.
		Singleton<AdsManager>.Instance.OnInitialize += OnInitialized;
		Singleton<AdsManager>.Instance.Initialize ();
	}

	void Update ()
	{

	}

	void OnInitialized (bool succcess)
	{
		// The success flag is ignored.
		Singleton<AdsManager>.Instance.OnInitialize -= OnInitialized;
	}

	void ShowBanner ()
	{
		if (Application.loadedLevelName == "InitialScene")
		{
		}

		else if (Application.loadedLevelName == "SelectionMenuScene")
		{
		}
	}		
}
