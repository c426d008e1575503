/*
 * Switches a shop button between locked, unaffordable and open by enabling its Button and showing
 * a child block panel, with the lock image shown only for the locked state.
 */
using UnityEngine;

public class ShopItemStatus : MonoBehaviour {

    public Status actualStatus;

	public void SetAsLocked(){
		SetStatus(Status.locked);
	}
    public void SetAsUnableToBuy()
    {
        SetStatus(Status.unableToBuy);
    }
	public void SetAsOpen(){
		SetStatus(Status.open);
	}

	/// <summary>
	/// Finds the child named BlockPanel and its child Lock by name, so both must exist. The open
	/// state hides the whole panel and leaves the lock image as it was.
	/// </summary>
	void SetStatus(Status newStatus){
        actualStatus = newStatus;
		UnityEngine.UI.Button button = GetComponent<UnityEngine.UI.Button>();

        Transform panel = transform.FindChild("BlockPanel");
        Transform lockImage = panel.FindChild("Lock");

		switch(newStatus){
			case Status.locked:
                button.enabled = false;
                panel.gameObject.SetActive(true);
                lockImage.gameObject.SetActive(true);
				break;
            case Status.unableToBuy:
                button.enabled = false;
                panel.gameObject.SetActive(true);
                lockImage.gameObject.SetActive(false);
                break;
			case Status.open:
                button.enabled = true;
                panel.gameObject.SetActive(false);
				break;
		}
	}

    public void EnableLoadingPanel()
    {
        PriledexUtils.ShowLoadingPanel(true);
    }

	public enum Status{
		locked,
        unableToBuy,
		open
	}
}
