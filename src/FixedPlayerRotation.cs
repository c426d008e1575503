/*
 * Captures the world rotation in Awake and writes it back in every LateUpdate, holding the object
 * at its starting orientation.
 */
using UnityEngine;

public class FixedPlayerRotation : MonoBehaviour {

    Quaternion rotation;
    Transform player;

    void Awake()
    {
        rotation = transform.rotation;
    }

    void LateUpdate()
    {
        transform.rotation = rotation;
    }
}
