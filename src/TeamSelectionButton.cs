/*
 * Shows one team as a shield button: the locked or unlocked sprite follows purchased, and the
 * shield is half transparent unless selected. The button is redrawn every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeamSelectionButton : MonoBehaviour {
    public bool purchased;
    public bool selected;
    public TeamNames team;
    public Sprite lockedImage;
    public Sprite unlockedImage;

    private Image shieldImage;
    private Button button;

    
    void Awake () {
        shieldImage = GetComponent<Image>();
        button = GetComponent<Button>();

        button.onClick.AddListener(OnClicked);

        CheckIfUnlocked();
    }

    void Start () {
	
	}

    /// <summary>
    /// Marks the button purchased when its team is in the player's purchased list. This runs once
    /// in Awake, so later purchases must set purchased directly.
    /// </summary>
    void CheckIfUnlocked(){
         foreach (TeamNames unlocked in PlayerController.playerController.teamsPurchased){
            if (team == unlocked)
                purchased = true;
        }
    } 
    void Update () {
        DrawStatus();
	}

    public void DrawStatus(){
        if (!purchased)
            shieldImage.sprite = lockedImage;
        else
            shieldImage.sprite = unlockedImage;

        if (!selected)
            shieldImage.color = new Color(shieldImage.color.r,shieldImage.color.g,shieldImage.color.b,0.5f);
        else
            shieldImage.color = new Color(shieldImage.color.r, shieldImage.color.g, shieldImage.color.b, 1f);

    }

    /// <summary>
    /// ResetSelected must run first, since it clears every button's flag, this one included.
    /// </summary>
    void OnClicked()
    {
        TeamController.teamController.ResetSelected(this);
        selected = true;
    }
}
