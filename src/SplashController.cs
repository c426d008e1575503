using UnityEngine;

/// <summary>
/// Names the scene PlayerGamesConnection loads once start-up is done.
/// </summary>
public class SplashController : MonoBehaviour
{
    public string scene;
}
