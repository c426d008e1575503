/*
 * Adds 200 points to the current level's score whenever any collider enters this trigger. It then
 * disables this trigger for 2.5 seconds and hides the up, right, central and both corner side
 * objects, leaving leftSide shown, before restoring them all.
 */
using System.Collections;
using UnityEngine;
using FenbeTec;
using System.Collections.Generic;

public class AreaLeftScoreCollider : MonoBehaviour
{

	public LevelsController levelsController;
	public BoxCollider colliderItem;

	void OnTriggerEnter (Collider col) {

		Debug.Log("Entra left");
		// The score slot is chosen by levelsController.currentSceneIndex, which must be a valid
		// index into levelCurrentScore; for example, 300 becomes 500.
		PlayerController.playerController.levelCurrentScore[levelsController.currentSceneIndex] = PlayerController.playerController.levelCurrentScore[levelsController.currentSceneIndex] + 200;
		StartCoroutine(Wait());
	}

	IEnumerator Wait()
	{
		Debug.Log("Entra");
		// Turning the trigger off first stops further entries from scoring again until the wait
		// ends.
		colliderItem.enabled = false;
		levelsController.upSide.SetActive(false);
		levelsController.rightSide.SetActive(false);
		levelsController.centralSide.SetActive(false);
		levelsController.rightCornerSide.SetActive(false);
		levelsController.leftCornerSide.SetActive(false);
		yield return new WaitForSeconds(2.5f);
		Debug.Log("Sale");
		colliderItem.enabled = true;
		levelsController.upSide.SetActive(true);
		levelsController.rightSide.SetActive(true);
		levelsController.centralSide.SetActive(true);
		levelsController.rightCornerSide.SetActive(true);
		levelsController.leftCornerSide.SetActive(true);
	}
	
}
