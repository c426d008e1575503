using UnityEngine;

/// <summary>
/// Keeps this object alive across scene loads; nothing here stops copies from piling up.
/// </summary>
public class DontDestroyOnLoad : MonoBehaviour {

    // Use this for initialization
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
