/*
 * Adds 400 points, twice the other areas' 200, to the current level's score whenever any collider
 * enters this trigger. For 2.5 seconds it then disables this trigger and hides the left, up,
 * right, central and left-corner side objects, keeping rightCornerSide shown, then restores them.
 */
using System.Collections;
using UnityEngine;
using FenbeTec;
using System.Collections.Generic;

public class AreaRightCornerCollider : MonoBehaviour
{

	public LevelsController levelsController;
	public BoxCollider colliderItem;

	void OnTriggerEnter (Collider col) {

		Debug.Log("Entra Esquina derecha");
		// The score slot is indexed by levelsController.currentSceneIndex; for example, 300
		// becomes 700.
		PlayerController.playerController.levelCurrentScore[levelsController.currentSceneIndex] = PlayerController.playerController.levelCurrentScore[levelsController.currentSceneIndex] + 400;
		StartCoroutine(Wait());
	}

	IEnumerator Wait()
	{
		Debug.Log("Entra");
		// With the trigger off, the 400-point award cannot repeat during the wait.
		colliderItem.enabled = false;
		levelsController.leftSide.SetActive(false);
		levelsController.upSide.SetActive(false);
		levelsController.rightSide.SetActive(false);
		levelsController.centralSide.SetActive(false);
		levelsController.leftCornerSide.SetActive(false);
		yield return new WaitForSeconds(2.5f);
		Debug.Log("Sale");
		colliderItem.enabled = true;
		levelsController.leftSide.SetActive(true);
		levelsController.upSide.SetActive(true);
		levelsController.rightSide.SetActive(true);
		levelsController.centralSide.SetActive(true);
		levelsController.leftCornerSide.SetActive(true);
	}
	
}
