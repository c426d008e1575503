using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A message with two buttons, ConnectButton (OK) and CancelButton; either raises its static event
/// and closes the panel.
/// </summary>
public class DialogMessagePanel : MonoBehaviour
{
    public delegate void ButtonClickAction();
    public static event ButtonClickAction OnOKButtonClick;
    public static event ButtonClickAction OnCancelButtonClick;

    public Text messageText;

    public string Message
    {
        get { return messageText.text; }
        set { messageText.text = value; }
    }

    public void OKButtonClick()
    {
        Destroy(gameObject);
        if (OnOKButtonClick != null)
        {
            OnOKButtonClick();
        }
    }

    public void CancelButtonClick()
    {
        Destroy(gameObject);
        if (OnCancelButtonClick != null)
        {
            OnCancelButtonClick();
        }
    }
}
