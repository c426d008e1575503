using UnityEngine;
using System.Collections.Generic;//Required to use list

/// <summary>
/// Class TargetsRandomgenerator
/// Activate random targets of the diana, between 0 and 6,
/// the posisiton are set.
/// </summary>
public class TargetsRandomgenerator : MonoBehaviour {
	
    //List of active positions of the diana.
    [HideInInspector]
    public List<int> targetActiveList;

    //List of active gameobjects or targets.
    public GameObject[] targets;

    // Use this for initialization
    void Start () {
        // Gives each target its index so it can remove itself from the active list when hit.
        for (int i = 0; i < targets.Length; i++){
            targets[i].GetComponent<TargetSetPoints>().numberPos = i;
        }

        // Activates three distinct positions out of 0 to 6; the targets array must hold at least
        // seven entries or indexing throws.
        for (int i = 0; i < 3; ++i) {
            int nextNumberRandom = -1;
            while (nextNumberRandom == -1 || targetActiveList.Contains(nextNumberRandom)){
                nextNumberRandom = Random.Range(0, 7);
            }

            targetActiveList.Add(nextNumberRandom);

            targets[nextNumberRandom].SetActive(true);
        }

    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
