/*
 * Adds 100 to the current level's score whenever any collider enters this trigger. It then turns
 * off its own collider and five area objects held by the LevelsController for 2.5 seconds, and
 * restores all of them afterwards.
 */
using UnityEngine;
using System.Collections;

public class AreaCentralScoreCollider : MonoBehaviour {

    public LevelsController levelsController;

    public BoxCollider colliderItem;

    void OnTriggerEnter(Collider col)
    {
        Debug.Log("Entra Central");
        // The score slot is chosen by the LevelsController's currentSceneIndex, which must fall
        // within levelCurrentScore.
        PlayerController.playerController.levelCurrentScore[levelsController.currentSceneIndex] += 100;
        StartCoroutine(Wait());
    }

    IEnumerator Wait()
    {
        Debug.Log("Entra");
        // A coroutine runs up to its first yield at once, so the collider is already off before
        // OnTriggerEnter returns.
        colliderItem.enabled = false;
        levelsController.leftSide.SetActive(false);
        levelsController.upSide.SetActive(false);
        levelsController.rightSide.SetActive(false);
        levelsController.rightCornerSide.SetActive(false);
        levelsController.leftCornerSide.SetActive(false);
        yield return new WaitForSeconds(2.5f);
        Debug.Log("Sale");
        colliderItem.enabled = true;
        levelsController.leftSide.SetActive(true);
        levelsController.upSide.SetActive(true);
        levelsController.rightSide.SetActive(true);
        levelsController.rightCornerSide.SetActive(true);
        levelsController.leftCornerSide.SetActive(true);
    }
}
