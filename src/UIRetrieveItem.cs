/*
 * Drives one retrieve slot: SetBaseData either shows an item and marks its ItemInfo as checked, or
 * empties the slot and unchecks the item it held. The handler stored by SetBaseData receives the
 * slot's taps by name through SendMessage, as OnItemAddBtnClick and OnItemDeleteBtnClick.
 */
using UnityEngine;

public class UIRetrieveItem : MonoBehaviour
{
    public UIIconCtrl iconCtrl;

    public GameObject add;
    public GameObject delete;

    public UILabel lv;
    public UILabel num;

    public ItemInfo itemInfo;
    GameObject handler;


    public void SetBaseData(ItemInfo item, GameObject handler)
    {
        this.handler = handler;
        if (item != null)
        {
            itemInfo = item;

            add.SetActive(false);
            delete.SetActive(true);
            // Filling the slot sets isCheck; emptying it clears the flag on the item it held.
            item.isCheck = true;
            iconCtrl.gameObject.SetActive(true);

            CommonItemInfoBundle bundle = MaterialOriginPanel.GetCommonItemInfo(item.itemType,item.itemId,false);
            iconCtrl.SetInfoWithJudge(bundle, true);

            if (null != lv)
            {
                lv.text = item.itemLv.ToString();
            }           

            if (null != num)
            {
                //只有普通英雄源显示碎片个数。
                if (itemInfo.itemType == (int)EItemType.HeroDebrisNotSingle || itemInfo.itemType == (int)EItemType.HeroDebris)
                {
                    num.gameObject.SetActive(true);
                    num.text = item.count.ToString();
                }
                else
                {
                    num.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            if (itemInfo != null)
            {
                itemInfo.isCheck = false;
            }

            itemInfo = null;
            add.SetActive(true);
            delete.SetActive(false);
            iconCtrl.SetNone();
            iconCtrl.gameObject.SetActive(false);

            if (null != num)
            {
                num.gameObject.SetActive(false);
            }
        }
    }


    public void SetBaseData(ItemInfo item)
    {
        // Reuses the handler stored by the last two-argument call.
        SetBaseData(item,handler);
    }
    

    public void OnClick()
    {
        if (null != handler)
        {
            // SendMessage calls the method of that name on the handler's components.
            handler.SendMessage("OnItemAddBtnClick", this);
        }
    }

    public void OnDeleteBtnClick()
    {
        if (null != handler)
        {
            // itemInfo must be set here; the delete button is active only while the slot holds an
            // item.
            itemInfo.isCheck = false;
            handler.SendMessage("OnItemDeleteBtnClick", this);
        }
    }
}
