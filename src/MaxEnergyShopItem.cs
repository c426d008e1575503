/*
 * Keeps a max-energy shop entry in step with ResourcesManager.MaxEnergyLevel. UpdateState runs at
 * Start and on each OnMaxEnergyChange, locking, opening or destroying the entry according to its
 * product id. Each frame, Update marks the entry unable to buy for guests or signed-out players.
 */
using UnityEngine;
using SIS;

public class MaxEnergyShopItem : MonoBehaviour 
{
	
	// Use this for initialization
	void Start () 
	{
		// The argument is ignored, because the state comes from MaxEnergyLevel alone.
		UpdateState(0);
		ResourcesManager.OnMaxEnergyChange+= UpdateState;
	}

	void Update()
	{
		if(Singleton<FenbeTec.IdentityServicesManager>.Instance.IsLoggedIn && !Singleton<FenbeTec.IdentityServicesManager>.Instance.IsGuest)
		{
			if(GetComponent<ShopItemStatus>().actualStatus != ShopItemStatus.Status.locked)
			{
				GetComponent<ShopItemStatus>().SetAsOpen();
			}
		}
		else
		{
			GetComponent<ShopItemStatus>().SetAsUnableToBuy();
		}
	
	}
	
	void UpdateState(int newMaxValueFoo)
	{

		IAPItem iapItem = GetComponent<IAPItem>();


		// A pack opens only when the level equals its tier. For example, at level 1 pack 1 is
		// destroyed, pack 2 opens and pack 3 stays locked.
		if(iapItem.productId == "max_energy_pack_1" && ResourcesManager.MaxEnergyLevel > 0)
		{
			DBManager.isPurchased(iapItem.productId);
			Destroy(gameObject);
		}
		
		if(iapItem.productId == "max_energy_pack_2")
		{
			if(ResourcesManager.MaxEnergyLevel < 1)
			{
				GetComponent<ShopItemStatus>().SetAsLocked();
			}
			else if(ResourcesManager.MaxEnergyLevel == 1)
			{
				GetComponent<ShopItemStatus>().SetAsOpen();
			}
			else if(ResourcesManager.MaxEnergyLevel > 1)
			{
				DBManager.isPurchased(iapItem.productId);
				Destroy(gameObject);
			}
		}
		if(iapItem.productId == "max_energy_pack_3")
		{
			if(ResourcesManager.MaxEnergyLevel < 2)
			{
				GetComponent<ShopItemStatus>().SetAsLocked();
			}
			else if(ResourcesManager.MaxEnergyLevel == 2)
			{
				GetComponent<ShopItemStatus>().SetAsOpen();
			}
			else if(ResourcesManager.MaxEnergyLevel > 2)
			{
				DBManager.isPurchased(iapItem.productId);
				Destroy(gameObject);
			}
		}
					
	}

	void OnDestroy()
	{
		// Unsubscribing keeps the static event from calling into a destroyed item.
		ResourcesManager.OnMaxEnergyChange -= UpdateState;
	}
}
