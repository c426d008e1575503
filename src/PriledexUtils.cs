using UnityEngine;

/// <summary>
/// Holds the loading panel shown while a purchase or a download is under way.
/// </summary>
public class PriledexUtils : MonoBehaviour
{
    public static PriledexUtils instance;

    public GameObject loadingPanel;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public static void ShowLoadingPanel(bool show)
    {
        instance.loadingPanel.SetActive(show);
    }
}
