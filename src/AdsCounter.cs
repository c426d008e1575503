using UnityEngine;

/// <summary>
/// Counts results shown with an interstitial; a video is due once the count reaches
/// resultsPerVideo.
/// </summary>
public class AdsCounter : MonoBehaviour
{
    public static AdsCounter instance;

    public int resultsPerVideo = 3;

    private int counterAds;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);
    }

    public bool CheckIfShouldPlayVideo()
    {
        return counterAds >= resultsPerVideo;
    }

    public void SumCounterAds()
    {
        counterAds++;
    }

    public void ResetCounterAds()
    {
        counterAds = 0;
    }
}
