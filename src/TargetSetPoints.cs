using UnityEngine;

/// <summary>
/// Class TargetSetPoints. assign points for the diana's targets. This class
/// is attached at the diana's gameobjects. This generate the speecial effect too,
/// when hit.
/// </summary>
public class TargetSetPoints : MonoBehaviour {

    //The singleton from level controller
    public LevelsController levelsController;

    //The special effect of points.
    GameObject hitParticle;

    //The diana random generator target, for the script.
    public TargetsRandomgenerator targetsrandomGenerator;

    //Generic variables of position and points of the diana.
    [HideInInspector]
    public int numberPos;
    /// <summary>
    /// Stays 0 when the collider mesh name matches none of the three, so such a target awards
    /// nothing.
    /// </summary>
    int points;

    Vector3 forward;

    // Use this for initialization
    void Start () {
        // Detaches the first child so the hit effect stays in place and visible after this target
        // is deactivated.
        hitParticle = this.gameObject.transform.GetChild(0).gameObject;
        hitParticle.transform.parent = null;

        CalculatePoints();
        forward = transform.TransformDirection(Vector3.forward);
    }
	
	// Update is called once per frame
    //Generic update, not used in this script
    void Update () {
	
	}

    //Calculate the points of the diana
    void CalculatePoints(){
        // Compares the shared mesh name exactly, so a renamed or instanced mesh falls through to
        // zero points.
        Debug.Log("MeshFilter is named: "+this.gameObject.GetComponent<MeshCollider>().sharedMesh.name);
        if (this.gameObject.GetComponent<MeshCollider>().sharedMesh.name == "diana-5")
            points = 300;
        else if (this.gameObject.GetComponent<MeshCollider>().sharedMesh.name == "diana-10")
            points = 250;
        else if (this.gameObject.GetComponent<MeshCollider>().sharedMesh.name == "diana-30")
            points = 200;
    }

    /// <summary>
    /// OnCollisionEnter is called when this collider/rigidbody has begun
    /// touching another rigidbody/collider.
    /// Check if collision enter is with the player ball, then
    /// set true the trigger to give points and add the points in the
    /// list of player controller. ALso call the WaitToDestroyTargets
    /// </summary>
    /// <param name="col">Col.</param>
    void OnCollisionEnter (Collision col){
        if (col.gameObject.tag.Equals("Ball")){
            Vector3 toOther = col.gameObject.transform.position - transform.position;
            // Counts only hits from in front of the target's forward direction, which is fixed in
            // Start and not updated if the target rotates.
            if (Vector3.Dot(forward, toOther) > 0) { // col is in front of you
                PlayerController.playerController.targetsStats++;
                WaitToDestroyTargets();
            }
        }
    }

    //Generic Method that disable the item when this gameobject is disable
    void OnEnable(){
        if (hitParticle != null)
            hitParticle.SetActive(false);
    }

    /// <summary>
    /// WaitToDestroyTargets. Check if the ball collider with the diana
    /// this method calls to activate the particle system, increment the level controller
    /// and the player controller with the points of the diana collider.
    /// Finally active one of the diana's targets between the range of 
    /// 0 and 6
    /// </summary>
    void WaitToDestroyTargets(){        
        hitParticle.SetActive(true);

        //Check is not arcade mode and if true, add the point to the level current seen score
        if (!levelsController.ArcadeActive){    
            // Story mode scores into the current scene's slot; arcade always scores into slot 3.
            PlayerController.playerController.levelCurrentScore[levelsController.currentSceneIndex] += points;
        //Check if arcade mode is active, and take the points to the correct list 
        } else if (levelsController.ArcadeActive ){
            PlayerController.playerController.LevelCurrentScoreArcade[3] += points;
        }

        // Draws a position not in the active list; with seven positions and three active this
        // always ends, but it would loop forever if all seven were active.
        int nextNumberRandom = -1;
        while (targetsrandomGenerator.targetActiveList.Contains(nextNumberRandom) || nextNumberRandom == -1){            
            nextNumberRandom = Random.Range(0, 7);
        }
                
        //classActualizar lista de dianas activas
        targetsrandomGenerator.targetActiveList.Remove(numberPos);
        targetsrandomGenerator.targetActiveList.Add(nextNumberRandom);

        // Activates the new target before disabling this one; this object is disabled last because
        // disabling it hides its own hit effect through OnEnable on its next reactivation.
        targetsrandomGenerator.targets[nextNumberRandom].SetActive(true);
        targetsrandomGenerator.targets[numberPos].SetActive(false);
    }
}
