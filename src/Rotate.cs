using UnityEngine;

public class Rotate : MonoBehaviour {

	private Vector3 angle;
	
	// Use this for initialization
	void Start () {
		// The angle is kept in a field and only ever written back to the transform.
		angle = transform.eulerAngles;
	}
	
	// Update is called once per frame
	void Update () {
		// Turns at 100 degrees per second whatever the frame rate; a 0.02 s frame adds 2 degrees.
		angle.y += Time.deltaTime*100;
		transform.eulerAngles = angle;
	}
}
