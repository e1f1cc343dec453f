/*
 * Drop-down for picking a previously used login account. The arrow opens or closes a grid of saved
 * accounts with a scale tween, and picking or deleting an item updates inputAccount.
 */
using UnityEngine;

public class UIDropDownChooseList : MonoBehaviour
{
    public UIInput inputAccount;
    public UISprite spriteArrow;
    public UISuperGrid gridDownList;
    public GameObject prefabDownItem;
    public TweenScale tweenGridScale;
    
    EmArrowStatus arrowDirectionStatus = EmArrowStatus.Down;
    public EmArrowStatus ArrowDirectionStatus
    {
        get { return arrowDirectionStatus; }
        set
        {
            arrowDirectionStatus = value;
            // localRotation.x is 0 at rest and 1 after a 180-degree turn about X, so each branch
            // rotates only when the arrow does not already point the wanted way.
            if (arrowDirectionStatus == EmArrowStatus.Up)
            {
                if (spriteArrow.transform.localRotation.x == 0)
                    spriteArrow.transform.Rotate(new Vector3(180, 0, 0));
            }
            else
            {
                if (spriteArrow.transform.localRotation.x == 1)
                    spriteArrow.transform.Rotate(new Vector3(-180, 0, 0));
            }
        }
    }

    public void RefreshItemList(bool isRePosition)
    {
        gridDownList.SetInfoList<string>(LevelManagerLogin.everLoginAccountLst, prefabDownItem, false, isRePosition);
        // SelectedOneItem is found by name, and each item reaches OnDeleteOneItem by SendMessage,
        // so renaming either method breaks the list.
        gridDownList.SetCallBackFunction(gameObject, "SelectedOneItem");
    }

    void SelectedOneItem(UIItemChooseAccount accountItem)
    {
        inputAccount.value = accountItem.accountName;
        OnArrowUpClicked();
    }

    void OnDeleteOneItem(UIItemChooseAccount accountItem)
    {
        LevelManagerLogin.RemoveAccount(accountItem.accountName);
        // If the deleted account was the one shown, the input falls back to the last saved
        // account.
        if(inputAccount.value == accountItem.accountName)
        {
            inputAccount.value = LevelManagerLogin.GetLastAccount();
        }
        RefreshItemList(false);
    }

    public void OnArrowDownClicked()
    {
        if (ArrowDirectionStatus == EmArrowStatus.Down)
        {
            ArrowDirectionStatus = EmArrowStatus.Up;
            RefreshItemList(true);

            tweenGridScale.PlayForward();
        }
        else
        {
            OnArrowUpClicked();
        }
    }

    public void OnArrowUpClicked()
    {
        tweenGridScale.PlayReverse();
        ArrowDirectionStatus = EmArrowStatus.Down;
    }
}
