using UnityEngine;

public class RouletteSoundController : MonoBehaviour {

	public AudioSource rouletteClick;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Plays the click for every 2D trigger entry, whatever collider enters.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col){
		Debug.Log("Suenaaaa");
		rouletteClick.Play();
	}
}
