/*
 * Holds purchased-upgrade flags on a persistent singleton and turns them into gameplay values when
 * ApplyUpgrades runs. Other code reads those values through PotencyIncrement, ControlIncrement and
 * PowerUpIncrement, which stay 0, 0 and 1 until a matching upgrade is applied. The flags have to
 * be set before ApplyUpgrades is called, and the extra-shots upgrade needs
 * PlayerController.playerController to exist.
 */
using UnityEngine;

public class UpgradeManager : MonoBehaviour
{
    public static UpgradeManager upgradeManager = null;

    #region Upgrade flags
    [HideInInspector]
    public bool upgradePotencyPurchased = false;

    [HideInInspector]
    public bool upgradeControlPurchased = false;

    [HideInInspector]
    public bool upgradePowerUpEffectPurchased = false;

    [HideInInspector]
    public bool upgradeMoreShoots = false;
    #endregion

    /// <summary>
    /// Marks the extra-shots bonus as already given, so that repeated ApplyUpgrades calls do not
    /// add more shots.
    /// </summary>
    [HideInInspector]
    public bool shootsAlreadyUpgraded = false;

    private int potencyIncrement;
    private float controlIncrement;
    /// <summary>
    /// Starts at 1 rather than 0; the power-up upgrade raises it to 2.
    /// </summary>
    private int powerUpIncrement = 1;

    public int PowerUpIncrement
    {
        get
        {
            return powerUpIncrement;
        }
    }

    public int PotencyIncrement
    {
        get
        {
            return potencyIncrement;
        }
    }

    public float ControlIncrement
    {
        get
        {
            return controlIncrement;
        }
    }

    void Awake()
    {
        if (upgradeManager == null)
        {
            upgradeManager = this;
        }
        else if (upgradeManager != this)
        {
            Destroy(this.gameObject);
        }

        DontDestroyOnLoad(this.gameObject);

    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ApplyUpgrades() //Method which applies the effects of different upgrades
    {

        // Flags only raise the values. Clearing a flag later does not reset its value to the
        // default.
        if (upgradePotencyPurchased)
        {
            potencyIncrement = 11;
        }

        if (upgradeControlPurchased)
        {
            controlIncrement = 0.7f;
        }

        // Each level's shot count goes up by one only once: a level with 5 shots becomes 6 and
        // stays 6 on later calls.
        if (upgradeMoreShoots && !shootsAlreadyUpgraded)
        {
            shootsAlreadyUpgraded = true;

            for (int i = 0; i < PlayerController.playerController.LevelShoots.Count; i++)
            {
                PlayerController.playerController.LevelShoots[i] += 1;
            }
        }

        if (upgradePowerUpEffectPurchased)
        {
            powerUpIncrement = 2;
        }
    }
}
