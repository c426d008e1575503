/*
 * Sells four one-time upgrades for 500 cash each and keeps their buttons in the purchased state.
 * Each purchase marks the button, sets the UpgradeManager flag, takes the cash, applies upgrades
 * and saves player data, while a failed check only plays a sound. Update rereads the four flags
 * every frame, so a flag set elsewhere also disables its button.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradesController : MonoBehaviour {

    public Button potencyButton;

    public Button controlButton;

    public Button effectButton;

    public Button moreShootsButtons;

    public AudioSource purchasedSound;

    public AudioSource failedPurchaseSound;

    #region initializationMethods


    /// <summary>
    /// Esegue la routine da eseguire ad ogni frame.
    /// </summary>
    public void Update()
    {
        // Runs every frame and only ever disables buttons, so a flag cleared later does not
        // re-enable one.
        CheckActiveButtons();
    }

    public void CheckActiveButtons()
    {
        if (UpgradeManager.upgradeManager.upgradePotencyPurchased)
        {
            SetButtonAsPurchased(potencyButton);
        }

        if (UpgradeManager.upgradeManager.upgradeControlPurchased)
        {
            SetButtonAsPurchased(controlButton);
        }

        if (UpgradeManager.upgradeManager.upgradePowerUpEffectPurchased)
        {
            SetButtonAsPurchased(effectButton);
        }

        if (UpgradeManager.upgradeManager.upgradeMoreShoots)
        {
            SetButtonAsPurchased(moreShootsButtons);
        }
    }

    public void SetButtonAsPurchased(Button button)
    {
        // Disabling the Button component stops clicks while the object stays visible. This is what
        // prevents buying twice, since the purchase methods do not check their flag.
        button.enabled = false;
        // The label comes from LocalizationText using the key Comprado.
        button.gameObject.GetComponentInChildren<Text>().text = LocalizationText.GetText("Comprado");
    }

    #endregion

    public void upgradePotency()
    {
        // The comparison is >=, so exactly 500 cash buys the upgrade and leaves 0.
        if (ResourcesManager.Cash >= 500)
        {
            SetButtonAsPurchased(potencyButton);
            UpgradeManager.upgradeManager.upgradePotencyPurchased = true;
            ResourcesManager.Cash = ResourcesManager.Cash - 500;
            UpgradeManager.upgradeManager.ApplyUpgrades();
            purchasedSound.Play();
            // Saved after the flag and cash change, so both are in place when
            // BuildAndSavePlayerData runs.
            PlayerDataManager.Instance.BuildAndSavePlayerData();
        }
        else
        {
            failedPurchaseSound.Play();
        }
    }

    public void upgradeControl()
    {
        if (ResourcesManager.Cash >= 500)
        {
            SetButtonAsPurchased(controlButton);
            UpgradeManager.upgradeManager.upgradeControlPurchased = true;
            ResourcesManager.Cash = ResourcesManager.Cash - 500;
            UpgradeManager.upgradeManager.ApplyUpgrades();
            purchasedSound.Play();
            PlayerDataManager.Instance.BuildAndSavePlayerData();
        }
        else
        {
            failedPurchaseSound.Play();
        }
    }

    public void upgradePowerUpEffect()
    {
        // Same 500-cash rule as the other three upgrades; a price change must be made in all four
        // methods.
        if (ResourcesManager.Cash >= 500)
        {
            SetButtonAsPurchased(effectButton);
            UpgradeManager.upgradeManager.upgradePowerUpEffectPurchased = true;
            ResourcesManager.Cash = ResourcesManager.Cash - 500;
            UpgradeManager.upgradeManager.ApplyUpgrades();
            purchasedSound.Play();
            PlayerDataManager.Instance.BuildAndSavePlayerData();
        }
        else
        {
            failedPurchaseSound.Play();
        }
    }

    public void upgradeMoreShoots()
    {
        if (ResourcesManager.Cash >= 500)
        {
            SetButtonAsPurchased(moreShootsButtons);
            UpgradeManager.upgradeManager.upgradeMoreShoots = true;
            ResourcesManager.Cash = ResourcesManager.Cash - 500;
            UpgradeManager.upgradeManager.ApplyUpgrades();
            purchasedSound.Play();
            PlayerDataManager.Instance.BuildAndSavePlayerData();
        }
        else
        {
            failedPurchaseSound.Play();
        }
    }


}
