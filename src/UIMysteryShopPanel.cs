using UnityEngine;

/// <summary>
/// The mystery shop page of the combined shop, with sub-tabs; its items read curSelectIndex to
/// know which sub-shop they were filled for. The combined shop opens it on a sub-tab and closes it
/// with CloseClick.
/// </summary>
public class UIMysteryShopPanel : MonoBehaviour
{
    static UIMysteryShopPanel instance;

    public UITabCtrl tabCtrl;

    [HideInInspector]
    public int curSelectIndex;

    public static UIMysteryShopPanel GetInstance()
    {
        return instance;
    }

    public void OpenMysteryShop(int tabIndex)
    {
        instance = this;
        gameObject.SetActive(true);
        tabCtrl.SelectTab(tabIndex);
    }

    public void OnTabSelected(int select)
    {
        curSelectIndex = select;
    }

    public void CloseClick()
    {
        gameObject.SetActive(false);
        if (instance == this)
        {
            instance = null;
        }
    }
}
