/*
 * Keeps the player's coins, cash, energy, maximum energy and maximum energy level in the IAP
 * database and turns completed purchases into rewards. Each static property reads its value from
 * DBManager funds, and each setter writes it, saves the database at once and raises that
 * resource's change event with the stored value, so UI listeners are updated from one place.
 * InitPurchases subscribes the purchase handlers, and HandleSuccessfulPurchase maps a product id
 * to spending coins, granting a pack or starting a rewarded video. A video's outcome arrives later
 * through OnAdsShowCompleted or OnAdsNotWatched, and the three watchingVideo flags carry the
 * pending reward between those calls.
 */
using UnityEngine;

public class ResourcesManager : SIS.IAPListener
{
    public delegate void PropertyChangeAction(int newValue);
    public static event PropertyChangeAction OnCoinsChange;
    public static event PropertyChangeAction OnCashChange;
    public static event PropertyChangeAction OnEnergyChange;
    public static event PropertyChangeAction OnMaxEnergyChange;
    public static event PropertyChangeAction OnMaxEnergyLevelChange;

    /// <summary>
    /// Keys under which each resource is stored as a fund in the database; a renamed key reads a
    /// separate fund.
    /// </summary>
    const string CoinsName = "Coins";
    const string CashName = "Cash";
    const string EnergyName = "Energy";
    const string MaxEnergyName = "MaxEnergy";
    const string MaxEnergyLevelName = "MaxEnergyLevel";

    public static int Coins
    {
        get { return SIS.DBManager.GetFunds(CoinsName); }
        // Writes, saves and notifies in that order, so a listener reading Coins inside the event
        // already sees the new value. Nothing here stops negative values; the virtual item
        // purchases check the balance before subtracting.
        set
        {
            SIS.DBManager.SetFunds(CoinsName, value);
            SIS.DBManager.Save();

            if (OnCoinsChange != null)
                OnCoinsChange(value);
        }
    }
    public static int Cash
    {
        get { return SIS.DBManager.GetFunds(CashName); }
        set
        {
            SIS.DBManager.SetFunds(CashName, value);
            SIS.DBManager.Save();

            if (OnCashChange != null)
                OnCashChange(value);
        }
    }
    public static int Energy
    {
        get { return SIS.DBManager.GetFunds(EnergyName); }
        // Raises above MaxEnergy are clamped, but only when the new value is not below the current
        // one. With MaxEnergy 10: from 8, setting 12 stores 10; from 15 (reached through
        // EnergyOverdose), setting 16 stores 15, so a surplus is kept but cannot grow; from 15,
        // setting 14 stores 14, so spending energy is never clamped.
        set
        {
            int val = value;
            if (val > MaxEnergy && val >= Energy)
            {                
                if (Energy < MaxEnergy)
                    val = MaxEnergy;
                else
                    val = Energy;
            }

            SIS.DBManager.SetFunds(EnergyName, val);
            SIS.DBManager.Save();

            if (OnEnergyChange != null)
                OnEnergyChange(val);
        }
    }
    /// <summary>
    /// Writes Energy with no cap, so packs and video rewards can push energy above MaxEnergy; with
    /// MaxEnergy 10 and Energy 8, adding 30 stores 38.
    /// </summary>
    public static int EnergyOverdose
    {
        get { return SIS.DBManager.GetFunds(EnergyName); }
        set
        {
                    
                
            SIS.DBManager.SetFunds(EnergyName, value);
            SIS.DBManager.Save();

            if (OnEnergyChange != null)
                OnEnergyChange(value);
        }
    }

    public static int MaxEnergy
    {
        get { return SIS.DBManager.GetFunds(MaxEnergyName); }
        set
        {
            SIS.DBManager.SetFunds(MaxEnergyName, value);
            SIS.DBManager.Save();

            if (OnMaxEnergyChange != null)
                OnMaxEnergyChange(value);
        }
    }
    public static int MaxEnergyLevel
    {
        get { return SIS.DBManager.GetFunds(MaxEnergyLevelName); }
        set
        {
            SIS.DBManager.SetFunds(MaxEnergyLevelName, value);
            SIS.DBManager.Save();

            if (OnMaxEnergyLevelChange != null)
                OnMaxEnergyLevelChange(value);
        }
    }

    /// <summary>
    /// Reassigns each property to itself so every setter saves and raises its event with the
    /// current value. Energy keeps its value, because the setter's clamp never lowers an unchanged
    /// amount. MaxEnergyLevel is not rebroadcast here.
    /// </summary>
    public static void TriggerPropertiesChange()
    {
        Coins = Coins;
        Cash = Cash;
        Energy = Energy;
        MaxEnergy = MaxEnergy;
    }

    /// <summary>
    /// Marks which free reward a pending rewarded video pays out; set in HandleSuccessfulPurchase
    /// and cleared by the ad result handlers.
    /// </summary>
    bool watchingVideoForCoins = false;
    bool watchingVideoForEnergy = false;
    bool watchingVideoForCash = false;
    void OnEnable()
    {
        Canvas.ForceUpdateCanvases();
    }

    /// <summary>
    /// Removing before adding keeps a single subscription per handler even if this is called more
    /// than once; OnDestroy removes them again.
    /// </summary>
    public void InitPurchases()
    {
        SIS.IAPManager.purchaseSucceededEvent -= HandleSuccessfulPurchase;
        SIS.IAPManager.purchaseFailedEvent -= HandleFailedPurchase;

        SIS.IAPManager.purchaseSucceededEvent += HandleSuccessfulPurchase;
        SIS.IAPManager.purchaseFailedEvent += HandleFailedPurchase;
    }

    /// <summary>
    /// Virtual items spend 1000 coins only when the balance covers it; paid packs add their amount,
    /// log an analytics transaction, save player data and hide the loading panel. An id that
    /// matches no case reaches only the final rebroadcast.
    /// </summary>
    public override void HandleSuccessfulPurchase(string id)
    {
        if (SIS.IAPManager.isDebug) Debug.Log("HandleSuccessfulPurchase: " + id);        

        SIS.IAPItem ia = null;
        if (SIS.ShopManager.GetInstance())
        {
            ia = SIS.ShopManager.GetIAPItem(id);
        }

        switch (id)
        {
            case "virtual_supershot":
                PriledexUtils.ShowLoadingPanel(false);
                // With 999 coins the purchase is skipped without any message, yet the loading
                // panel has already been hidden.
                if (Coins >= 1000)
                {
                    Coins -= 1000;
                    PlayerController.playerController.specialShoots += 1;
                    Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
                }
                break;

            case "virtual_smallshot":
                PriledexUtils.ShowLoadingPanel(false);
                if (Coins >= 1000)
                {
                    Coins -= 1000;
                    PlayerController.playerController.specialSmallShoots += 1;
                    Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
                }
                break;

            case "virtual_bigshot":
                PriledexUtils.ShowLoadingPanel(false);
                if (Coins >= 1000)
                {
                    Coins -= 1000;
                    PlayerController.playerController.specialBigShoots += 1;
                    Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
                }
                break;

            case "supershot_pack_1":
                PlayerController.playerController.specialShoots += 10;
                Analytics.gua.sendTransactionHit("supershot_pack_1");
                Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
                PriledexUtils.ShowLoadingPanel(false);
                break;

            case "smallshot_pack_1":
                PlayerController.playerController.specialSmallShoots += 10;
                Analytics.gua.sendTransactionHit("smallshot_pack_1");
                Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
                PriledexUtils.ShowLoadingPanel(false);
                break;

            case "bigshot_pack_1":
                PlayerController.playerController.specialBigShoots += 10;
                Analytics.gua.sendTransactionHit("bigshot_pack_1");
                Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
                PriledexUtils.ShowLoadingPanel(false);
                break;

            case "energy_pack_1":
                // EnergyOverdose is used rather than Energy so the pack amount is added in full,
                // even past MaxEnergy.
                EnergyOverdose += 30;
                Analytics.gua.sendTransactionHit("energy_pack_1");
                Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
                PriledexUtils.ShowLoadingPanel(false);
                break;

            case "energy_pack_2":
                EnergyOverdose += 50;
                Analytics.gua.sendTransactionHit("energy_pack_2");
                Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
                PriledexUtils.ShowLoadingPanel(false);
                break;

            case "coins_pack_1":
                Coins += 5000;
                Analytics.gua.sendTransactionHit("coins_pack_1");
                Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
                PriledexUtils.ShowLoadingPanel(false);
                break;

            case "coins_pack_2":
                Coins += 14000;
                Analytics.gua.sendTransactionHit("coins_pack_2");
                Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
                PriledexUtils.ShowLoadingPanel(false);
                break;

            case "coins_pack_3":
                Coins += 50000;
                Analytics.gua.sendTransactionHit("coins_pack_3");
                Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
                PriledexUtils.ShowLoadingPanel(false);
                break;

            case "cash_pack_1":
                Cash += 1000;
                Analytics.gua.sendTransactionHit("cash_pack_1");
                Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
                PriledexUtils.ShowLoadingPanel(false);
                break;

            case "cash_pack_2":
                Cash += 3000;
                Analytics.gua.sendTransactionHit("cash_pack_2");
                Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
                PriledexUtils.ShowLoadingPanel(false);
                break;

            case "cash_pack_3":
                Cash += 9000;
                Analytics.gua.sendTransactionHit("cash_pack_3");
                Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
                PriledexUtils.ShowLoadingPanel(false);
                break;

            case "cash_pack_4":
                Cash += 20000;
                Analytics.gua.sendTransactionHit("cash_pack_4");
                Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
                PriledexUtils.ShowLoadingPanel(false);
                break;

            case "cash_pack_5":
                Cash += 100000;
                Analytics.gua.sendTransactionHit("cash_pack_5");
                Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
                PriledexUtils.ShowLoadingPanel(false);
                break;

            // Max energy packs set absolute values rather than adding, so buying pack 1 after pack
            // 3 lowers MaxEnergy from 24 to 11 and the level from 3 to 1.
            case "max_energy_pack_1":
                MaxEnergy = 11;
                MaxEnergyLevel = 1;
                Analytics.gua.sendTransactionHit("max_energy_pack_1");
                Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
                PriledexUtils.ShowLoadingPanel(false);
                break;

            case "max_energy_pack_2":
                MaxEnergy = 14;
                MaxEnergyLevel = 2;
                Analytics.gua.sendTransactionHit("max_energy_pack_2");
                Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
                PriledexUtils.ShowLoadingPanel(false);
                break;

            case "max_energy_pack_3":
                MaxEnergy = 24;
                MaxEnergyLevel = 3;
                Analytics.gua.sendTransactionHit("max_energy_pack_3");
                Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();
                PriledexUtils.ShowLoadingPanel(false);
                break;

            // Free rewards only start a rewarded video here. The flag and the three handlers are
            // set before ShowRewardedVideoAd so the result callbacks find them, and the payout
            // happens in OnAdsShowCompleted.
            case "free_cash":
                ShowMessage("Free cash");
                PriledexUtils.ShowLoadingPanel(false);
                watchingVideoForCash = true;
                Singleton<FenbeTec.AdsManager>.Instance.OnAdShowComplete += OnAdsShowCompleted;
                Singleton<FenbeTec.AdsManager>.Instance.OnAdShowFail += OnAdsNotWatched;
                Singleton<FenbeTec.AdsManager>.Instance.OnAdShowSkip += OnAdsNotWatched;
                Singleton<FenbeTec.AdsManager>.Instance.ShowRewardedVideoAd();
                break;

            case "free_energy":
                ShowMessage("Free energy");
                PriledexUtils.ShowLoadingPanel(false);
                watchingVideoForEnergy = true;
                Singleton<FenbeTec.AdsManager>.Instance.OnAdShowComplete += OnAdsShowCompleted;
                Singleton<FenbeTec.AdsManager>.Instance.OnAdShowFail += OnAdsNotWatched;
                Singleton<FenbeTec.AdsManager>.Instance.OnAdShowSkip += OnAdsNotWatched;
                Singleton<FenbeTec.AdsManager>.Instance.ShowRewardedVideoAd();
                break;

            case "free_coins":
                ShowMessage("Free coins");
                PriledexUtils.ShowLoadingPanel(false);
                watchingVideoForCoins = true;
                Singleton<FenbeTec.AdsManager>.Instance.OnAdShowComplete += OnAdsShowCompleted;
                Singleton<FenbeTec.AdsManager>.Instance.OnAdShowFail += OnAdsNotWatched;
                Singleton<FenbeTec.AdsManager>.Instance.OnAdShowSkip += OnAdsNotWatched;
                Singleton<FenbeTec.AdsManager>.Instance.ShowRewardedVideoAd();
                break;

            case "restore":
            	ShowMessage("restore");
                PriledexUtils.ShowLoadingPanel(false);
                break;
        }

        // Rebroadcasts every resource except MaxEnergyLevel; for free rewards this runs before the
        // video has finished, so it reports the values from before the reward.
        TriggerOnResourcesChange();
    }

    /// <summary>
    /// Unsubscribes all three handlers first, so one ad result is handled once and the next free
    /// reward subscribes afresh. The else-if chain pays at most one reward, checked in this order:
    /// 70 cash, 1 energy past the cap, or 900 coins. It then clears that flag.
    /// </summary>
    void OnAdsShowCompleted()
    {        
        Singleton<FenbeTec.AdsManager>.Instance.OnAdShowComplete -= OnAdsShowCompleted;
        Singleton<FenbeTec.AdsManager>.Instance.OnAdShowSkip -= OnAdsNotWatched;
        Singleton<FenbeTec.AdsManager>.Instance.OnAdShowFail -= OnAdsNotWatched;

        if (watchingVideoForCash)
        {
            Cash += 70;
            watchingVideoForCash = false;
        }
        else if (watchingVideoForEnergy)
        {
            EnergyOverdose += 1;
            watchingVideoForEnergy = false;
        }
        else if (watchingVideoForCoins)
        {
            Coins += 900;
            watchingVideoForCoins = false;
        }

        // Player data is saved even when no flag was set.
        Singleton<PlayerDataManager>.Instance.BuildAndSavePlayerData();        
    }
    /// <summary>
    /// Drops the subscriptions and clears every flag, so a skipped or failed video pays nothing and
    /// leaves no reward pending.
    /// </summary>
    void OnAdsNotWatched()
    {        
        Singleton<FenbeTec.AdsManager>.Instance.OnAdShowComplete -= OnAdsShowCompleted;
        Singleton<FenbeTec.AdsManager>.Instance.OnAdShowSkip -= OnAdsNotWatched;
        Singleton<FenbeTec.AdsManager>.Instance.OnAdShowFail -= OnAdsNotWatched;

        watchingVideoForEnergy = false;
        watchingVideoForCoins = false;
        watchingVideoForCash = false;  
    }

    /// <summary>
    /// Raises the change events with the current stored values without writing or saving, unlike
    /// TriggerPropertiesChange.
    /// </summary>
    void TriggerOnResourcesChange()
    {
        if (OnCashChange != null)
            OnCashChange(Cash);
        if (OnCoinsChange != null)
            OnCoinsChange(Coins);
        if (OnEnergyChange != null)
            OnEnergyChange(Energy);
        if (OnMaxEnergyChange != null)
            OnMaxEnergyChange(MaxEnergy);
    }

    /// <summary>
    /// Mirrors InitPurchases so the purchase manager keeps no handler belonging to a destroyed
    /// component.
    /// </summary>
    void OnDestroy()
    {
        SIS.IAPManager.purchaseSucceededEvent -= HandleSuccessfulPurchase;
        SIS.IAPManager.purchaseFailedEvent -= HandleFailedPurchase;
    }

    public void ShowMessage(string text)
    {
        print(text);
    }

    public void HandleFailedInventory(string error)
    {
        if (SIS.ShopManager.GetInstance())
            SIS.ShopManager.ShowMessage(error);
    }

    /// <summary>
    /// The loading panel is hidden whether or not a shop manager is present to show the error.
    /// </summary>
    public void HandleFailedPurchase(string error)
    {
        if (SIS.ShopManager.GetInstance())
            SIS.ShopManager.ShowMessage(error);
        PriledexUtils.ShowLoadingPanel(false);
    }

    /// <summary>
    /// Needs an AudioSource on the same GameObject.
    /// </summary>
    public void PlayBuyMaxEnrgySound()
    {
        GetComponent<AudioSource>().Play();
    }
}
