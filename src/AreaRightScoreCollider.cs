/*
 * Adds 200 points to the current level's score whenever any collider enters this trigger. It then
 * disables the trigger for 2.5 seconds and hides the left, up, central and both corner side
 * objects, leaving rightSide shown, before bringing everything back.
 */
using System.Collections;
using UnityEngine;
using FenbeTec;
using System.Collections.Generic;

public class AreaRightScoreCollider : MonoBehaviour
{

	public LevelsController levelsController;
	public BoxCollider colliderItem;

	void OnTriggerEnter (Collider col) {

		Debug.Log("Entra derecha");
		// The index comes from levelsController.currentSceneIndex and must be in range for
		// levelCurrentScore; for example, 300 becomes 500.
		PlayerController.playerController.levelCurrentScore[levelsController.currentSceneIndex] = PlayerController.playerController.levelCurrentScore[levelsController.currentSceneIndex] + 200;
		StartCoroutine(Wait());
	}

	IEnumerator Wait()
	{
		Debug.Log("Entra");
		// Disabling the trigger before waiting blocks repeat scoring until it is re-enabled.
		colliderItem.enabled = false;
		levelsController.leftSide.SetActive(false);
		levelsController.upSide.SetActive(false);
		levelsController.centralSide.SetActive(false);
		levelsController.rightCornerSide.SetActive(false);
		levelsController.leftCornerSide.SetActive(false);
		yield return new WaitForSeconds(2.5f);
		Debug.Log("Sale");
		colliderItem.enabled = true;
		levelsController.leftSide.SetActive(true);
		levelsController.upSide.SetActive(true);
		levelsController.centralSide.SetActive(true);
		levelsController.rightCornerSide.SetActive(true);
		levelsController.leftCornerSide.SetActive(true);
	}
	
}
