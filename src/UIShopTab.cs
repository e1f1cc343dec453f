/*
 * Shop tab base: opening activates its GameObject, closing deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIShopTab : MonoBehaviour
{
    public UIShopTab()
    {
    }

    /// <summary>
    /// Arguments are ignored here.
    /// </summary>
    public virtual void OnOpen(params object[] obj)
    {
        gameObject.SetActive(true);
    }

    public virtual void OnClose()
    {
        gameObject.SetActive(false);
    }
}
