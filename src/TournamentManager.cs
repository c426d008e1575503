using UnityEngine;

/// <summary>
/// Holds the penalty status sprites; nothing else yet.
/// </summary>
public class TournamentManager : MonoBehaviour {

    public Sprite[] penaltyStatus;

	void Start () {

    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
