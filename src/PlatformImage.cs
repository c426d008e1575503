/*
 * On Awake, sets this object's Image sprite to playGamesIcon.
 */
using UnityEngine.UI;
using UnityEngine;

public class PlatformImage : MonoBehaviour
{
    public Sprite playGamesIcon;
    public Sprite gameCenterIcon;
    
    void Awake()
    {
        Image img = this.GetComponent<Image>();
        img.sprite = playGamesIcon;
    }
}
