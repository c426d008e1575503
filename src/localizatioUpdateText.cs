/*
 * Declares an empty MonoBehaviour that has no fields or behavior.
 */
using UnityEngine;
using UnityEngine.UI;
using FenbeTec;


public class localizatioUpdateText : MonoBehaviour {


}
