/*
 * Forwards a button's choice to the level controller's `Continue` method.
 */
using UnityEngine;

public class ContinueButtonScript : MonoBehaviour {

	public void Click(bool value) {
		LevelsController.levelController.Continue (value);
	}

}
