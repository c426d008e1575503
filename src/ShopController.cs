/*
 * Switches the shop between five tabs held on a MainMenuController, and starts purchases through
 * the scene's ResourcesManager. Each tab method gives its own button the selected sprite and the
 * other four the plain one, then shows its panel and hides the other four, so after any call
 * exactly one panel is active. A sixth tab would need its button and panel added to every method.
 * The save handler only hides the loading panel.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.Purchasing;

public class ShopController : MonoBehaviour {

    #region AttributesDeclaration

    /// <summary>
    /// Must be assigned: every tab method reads its five tab buttons, five panels and both sprites.
    /// </summary>
    public MainMenuController mainMenuController;
    
    public static ShopController instance;
    
    public int coins;
    public int cash;
    public int energy;

    #endregion
    #region initializationMethods

    /// <summary>
    /// Inizializza la classe
    /// </summary>
    void Start ()
    {
        // FindObjectOfType returns the first active ResourcesManager it finds; with none in the
        // scene, it returns null and this call throws.
        FindObjectOfType<ResourcesManager>().InitPurchases();
    }

    /// <summary>
    /// Esegue la routine da eseguire ad ogni frame.
    /// </summary>
    void Update()
    {

    }
    #endregion
    #region shopsninitializationMethods
    public void EnergyShop()
    {
        // Energy tab: energyShopButton gets MainSelectedButtonSprite and every other tab button
        // gets MainButtonSprite, so each button needs an Image component.
        mainMenuController.energyShopButton.GetComponent<Image>().sprite = mainMenuController.MainSelectedButtonSprite;
        mainMenuController.coinsShopButton.GetComponent<Image>().sprite = mainMenuController.MainButtonSprite;
        mainMenuController.cashShopButton.GetComponent<Image>().sprite = mainMenuController.MainButtonSprite;
        mainMenuController.allShopButton.GetComponent<Image>().sprite = mainMenuController.MainButtonSprite;
        mainMenuController.powerUpShopButton.GetComponent<Image>().sprite = mainMenuController.MainButtonSprite;
    
        // Panels are set explicitly rather than toggled, so calling the same tab twice leaves the
        // state unchanged.
        mainMenuController.energyShopPanel.SetActive(true);
        mainMenuController.coinsShopPanel.SetActive(false);
        mainMenuController.cashShopPanel.SetActive(false);
        mainMenuController.allShopPanel.SetActive(false);
        mainMenuController.powerUpShopPanel.SetActive(false);
    }

    public void CoinsShop()
    {
        // Coins tab: the coins button is the only one marked selected, and coinsShopPanel is the
        // only panel shown.
        mainMenuController.energyShopButton.GetComponent<Image>().sprite = mainMenuController.MainButtonSprite;
        mainMenuController.coinsShopButton.GetComponent<Image>().sprite = mainMenuController.MainSelectedButtonSprite;
        mainMenuController.cashShopButton.GetComponent<Image>().sprite = mainMenuController.MainButtonSprite;
        mainMenuController.allShopButton.GetComponent<Image>().sprite = mainMenuController.MainButtonSprite;
        mainMenuController.powerUpShopButton.GetComponent<Image>().sprite = mainMenuController.MainButtonSprite;
        
        mainMenuController.energyShopPanel.SetActive(false);
        mainMenuController.coinsShopPanel.SetActive(true);
        mainMenuController.cashShopPanel.SetActive(false);
        mainMenuController.allShopPanel.SetActive(false);
        mainMenuController.powerUpShopPanel.SetActive(false);
    }

    public void CashShop()
    {
        // Cash tab, in the same two steps: restyle all five buttons, then show only cashShopPanel.
        mainMenuController.energyShopButton.GetComponent<Image>().sprite = mainMenuController.MainButtonSprite;
        mainMenuController.coinsShopButton.GetComponent<Image>().sprite = mainMenuController.MainButtonSprite;
        mainMenuController.cashShopButton.GetComponent<Image>().sprite = mainMenuController.MainSelectedButtonSprite;
        mainMenuController.allShopButton.GetComponent<Image>().sprite = mainMenuController.MainButtonSprite;
        mainMenuController.powerUpShopButton.GetComponent<Image>().sprite = mainMenuController.MainButtonSprite;
        
        mainMenuController.energyShopPanel.SetActive(false);
        mainMenuController.coinsShopPanel.SetActive(false);
        mainMenuController.cashShopPanel.SetActive(true);
        mainMenuController.allShopPanel.SetActive(false);
        mainMenuController.powerUpShopPanel.SetActive(false);

    }

    public void AllShop()
    {
        // All tab: allShopButton gets the selected sprite and only allShopPanel stays active.
        mainMenuController.energyShopButton.GetComponent<Image>().sprite = mainMenuController.MainButtonSprite;
        mainMenuController.coinsShopButton.GetComponent<Image>().sprite = mainMenuController.MainButtonSprite;
        mainMenuController.cashShopButton.GetComponent<Image>().sprite = mainMenuController.MainButtonSprite;
        mainMenuController.allShopButton.GetComponent<Image>().sprite = mainMenuController.MainSelectedButtonSprite;
        mainMenuController.powerUpShopButton.GetComponent<Image>().sprite = mainMenuController.MainButtonSprite;
        
        mainMenuController.energyShopPanel.SetActive(false);
        mainMenuController.coinsShopPanel.SetActive(false);
        mainMenuController.cashShopPanel.SetActive(false);
        mainMenuController.allShopPanel.SetActive(true);
        mainMenuController.powerUpShopPanel.SetActive(false);
    }

    public void PowerUpShop()
    {
        // Power-up tab, in the same pattern, selecting powerUpShopButton and showing
        // powerUpShopPanel.
        mainMenuController.energyShopButton.GetComponent<Image>().sprite = mainMenuController.MainButtonSprite;
        mainMenuController.coinsShopButton.GetComponent<Image>().sprite = mainMenuController.MainButtonSprite;
        mainMenuController.cashShopButton.GetComponent<Image>().sprite = mainMenuController.MainButtonSprite;
        mainMenuController.allShopButton.GetComponent<Image>().sprite = mainMenuController.MainButtonSprite;
        mainMenuController.powerUpShopButton.GetComponent<Image>().sprite = mainMenuController.MainSelectedButtonSprite;
        
        mainMenuController.energyShopPanel.SetActive(false);
        mainMenuController.coinsShopPanel.SetActive(false);
        mainMenuController.cashShopPanel.SetActive(false);
        mainMenuController.allShopPanel.SetActive(false);
        // All five states are set on each call, so the result does not depend on which tab was
        // open before.
        mainMenuController.powerUpShopPanel.SetActive(true);
    }
    #endregion
    #region Gamesave
    /// <summary>
    /// Handles the game saved result.
    /// </summary>
    /// <param name="resultCode">Result code.</param>
    public void HandleGameSavedAfterPurchase(int resultCode)
    {
        // resultCode is not read, so the loading panel is hidden whether the save succeeded or
        // not.
        PriledexUtils.ShowLoadingPanel(false);
    }

    #endregion
}
