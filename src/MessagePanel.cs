using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A message with an OK button; OK raises the static OnOKButtonClick and closes the panel.
/// </summary>
public class MessagePanel : MonoBehaviour
{
    public delegate void OKButtonClickAction();
    public static event OKButtonClickAction OnOKButtonClick;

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
}
