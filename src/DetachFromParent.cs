using UnityEngine;

/// <summary>
/// Classe che permette il distacco di un oggetto figlio dal suo oggetto padre nel momento in cui l'oggetto viene instanziato;
/// </summary>
public class DetachFromParent : MonoBehaviour {

   
	// Use this for initialization
	void Start () {

        // Detached in Start, so the object keeps its world position but stops following its former
        // parent.
        this.transform.parent = null;
    }
	
}
