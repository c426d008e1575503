using UnityEngine;

public class BoxesRandomGenerator : MonoBehaviour {
	public GameObject[] boxes;
	float randomNumber;
	// Use this for initialization
	void Start () {
		// The integer overload returns 0 to 3, so at least four entries must be assigned.
		randomNumber = Random.Range (0, 4);
		boxes [(int)randomNumber].SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
