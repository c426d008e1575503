/*
 * A ball striking this box at a relative speed of at least 2 counts a collapse. It pushes every
 * rigidbody within radius 25 with force 500, plays sound and particles, and hides the box. The box
 * is destroyed two seconds later. Each collapse adds 200 points to the current story level or to
 * arcade slot 2.
 */
using UnityEngine;
using System.Collections;
using FenbeTec;

public class BoxesExplosivesSetPoints : MonoBehaviour {
	public GameObject boxExplosiveSound, boxExplosiveParticles;
	float power = 500.0f; //Fuerza de la explosión
	float radius = 25.0f; //Radio de la explosión

	void Start () {

	}

	void OnCollisionEnter(Collision col){
		if (col.gameObject.tag.Equals("Ball")){
			// Slower touches, such as a ball resting against the box, score nothing.
			if (col.relativeVelocity.magnitude >= 2) {
				PlayerController.playerController.boxesCollapseStats++;
				Vector3 explosionPos = transform.position;
				Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
				foreach(Collider hit in colliders){
					Rigidbody rb = hit.GetComponent <Rigidbody>();
					if(rb != null){
						// The last argument lifts the explosion point, so nearby bodies are thrown
						// upward as well as outward.
						rb.AddExplosionForce(power, explosionPos, radius, 10.0f);
					}
				}

				boxExplosiveSound.GetComponent<AudioSource>().Play();
				boxExplosiveParticles.SetActive (true);
				GetComponent<MeshRenderer>().enabled = false;
				// Disabling the collider stops any further collision from scoring this box twice
				// while it waits to be destroyed.
				GetComponent<BoxCollider>().enabled = false;

				StartCoroutine (WaitToDestroyBoxes ());

				if (!LevelsController.levelController.ArcadeActive)
					PlayerController.playerController.levelCurrentScore [LevelsController.levelController.currentSceneIndex] += 200;
				else if (LevelsController.levelController.ArcadeActive)
					PlayerController.playerController.LevelCurrentScoreArcade [2] += 200;
			}
		}
	}

	/// <summary>
	/// The coroutine runs on this component, which is why the box stays alive, hidden, until the
	/// wait ends.
	/// </summary>
	IEnumerator WaitToDestroyBoxes () {
		yield return new WaitForSeconds (2f);
		Destroy (gameObject);
	}
}
