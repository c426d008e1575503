using UnityEngine;

public class RotateLoading : MonoBehaviour {
	[Range(-1,1)]
	public float speed;

	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// With speed in -1..1 this turns at up to 500 degrees per second about z, and the sign
		// sets the direction.
		transform.Rotate (0, 0, 500f * speed *  Time.deltaTime);
	}
}
