/*
 * Same pattern as the central area, but worth 400. Any collider entering scores for the current
 * level, then this collider and five other side objects, centralSide among them, stay off for 2.5
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class AreaLeftCornerScoreCollider : MonoBehaviour {

    public LevelsController levelsController;

    public BoxCollider colliderItem;

    void OnTriggerEnter(Collider col)
    {
        Debug.Log("Entra Esquina izquierda");
        // There is no tag check, so any object entering the trigger adds the 400.
        PlayerController.playerController.levelCurrentScore[levelsController.currentSceneIndex] += 400;
        StartCoroutine(Wait());
    }

    IEnumerator Wait()
    {
        Debug.Log("Entra");
        colliderItem.enabled = false;
        levelsController.leftSide.SetActive(false);
        levelsController.upSide.SetActive(false);
        levelsController.rightSide.SetActive(false);
        levelsController.centralSide.SetActive(false);
        levelsController.rightCornerSide.SetActive(false);
        // While waiting, the disabled collider cannot fire OnTriggerEnter, so one entry scores
        // once until the 2.5 seconds are over.
        yield return new WaitForSeconds(2.5f);
        Debug.Log("Sale");
        colliderItem.enabled = true;
        levelsController.leftSide.SetActive(true);
        levelsController.upSide.SetActive(true);
        levelsController.rightSide.SetActive(true);
        levelsController.centralSide.SetActive(true);
        levelsController.rightCornerSide.SetActive(true);
    }
}
