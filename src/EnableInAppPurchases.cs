/*
 * Every frame, marks this object's ShopItemStatus as open for a logged-in, non-guest player and as
 * unable to buy otherwise, so the state follows sign-in changes.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class EnableInAppPurchases : MonoBehaviour {

    void Update()
    {
        if (FenbeTec.IdentityServicesManager.Instance.IsLoggedIn && FenbeTec.IdentityServicesManager.Instance.IsGuest == false)
        {
            this.GetComponent<ShopItemStatus>().SetAsOpen();
        }
        else
        {
            this.GetComponent<ShopItemStatus>().SetAsUnableToBuy();
        }
    }
}
