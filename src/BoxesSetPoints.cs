/*
 * Any collision with a relative speed of at least 2 counts a box collapse. It plays the child
 * sound, adds 50 points to the story level or arcade slot 2, and removes the box.
 */
using UnityEngine;

public class BoxesSetPoints : MonoBehaviour {
	private AudioSource boxSound;

	public void Start () {
		// The first AudioSource on this object or its children.
		boxSound = GetComponentInChildren<AudioSource>();
	}

	void OnCollisionEnter(Collision col){
		if (col.relativeVelocity.magnitude >= 2) {
			PlayerController.playerController.boxesCollapseStats++;
			boxSound.Play ();
			GetComponent<MeshRenderer>().enabled = false;
			Debug.Log ("Entra collider");

			if (!LevelsController.levelController.ArcadeActive)
				PlayerController.playerController.levelCurrentScore [LevelsController.levelController.currentSceneIndex] += 50;
			else if (LevelsController.levelController.ArcadeActive)
				PlayerController.playerController.LevelCurrentScoreArcade [2] += 50;

			// Detaching first keeps child objects, such as the sound source, alive after the box
			// is destroyed.
			transform.DetachChildren ();
			Destroy (gameObject);
		}
	}
}
