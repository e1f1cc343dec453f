using UnityEngine;

/// <summary>
/// Sends functionName to target on a click, with this button's object as the argument.
/// </summary>
public class UIButtonCustomMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    void OnClick()
    {
        if (target != null && !string.IsNullOrEmpty(functionName))
        {
            target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
        }
    }
}
