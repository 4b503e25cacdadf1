using UnityEngine;

/// <summary>
/// Sends functionName (no argument) to target when the button on this object is clicked, like
/// NGUI's UIButtonMessage; a disabled UIButton3 on the same object sends nothing.
/// </summary>
public class UIButtonCustomMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    void OnClick()
    {
        UIButton3 button = GetComponent<UIButton3>();
        if (button != null && !button.isEnabled)
            return;

        if (target != null && !string.IsNullOrEmpty(functionName))
        {
            target.SendMessage(functionName, SendMessageOptions.DontRequireReceiver);
        }
    }
}
