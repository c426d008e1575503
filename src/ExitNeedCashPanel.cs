/*
 * Button-facing Quit that only calls ExitCash on the static LevelsController instance.
 */
using UnityEngine;

public class ExitNeedCashPanel : MonoBehaviour {

    public void Quit()
    {
        LevelsController.levelController.ExitCash();
    }
}
