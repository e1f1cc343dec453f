using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the retrieve panel's tabs (split or rebirth of heroes, equipment, ornaments): a row of
/// slots (useList) the player fills, and the confirm dialog that does the split or rebirth. The
/// slots send OnItemAddBtnClick and OnItemDeleteBtnClick here; each tab says what they do.
/// </summary>
public class UIRetrieveTab : MonoBehaviour
{
    public List<UIRetrieveItem> useList = new List<UIRetrieveItem>();
    public UIRetrievePanel retrievePanel;

    /// <summary>Shows the tab with every slot emptied.</summary>
    public virtual void OnOpen(params object[] obj)
    {
        gameObject.SetActive(true);
        for (int i = 0; i < useList.Count; i++)
        {
            useList[i].SetBaseData(null, gameObject);
        }
    }

    public virtual void OnClose()
    {
        gameObject.SetActive(false);
    }

    public virtual void OnAddBtnClick()
    {
    }

    public virtual void OnDoBtnClick()
    {
    }

    public virtual void OnItemAddBtnClick(UIRetrieveItem itemDetail)
    {
    }

    public virtual void OnItemDeleteBtnClick(UIRetrieveItem itemDetail)
    {
    }

    /// <summary>The items the chooser returned.</summary>
    public virtual void ChooseCallback(List<ItemInfo> itemList)
    {
    }

    /// <summary>The items now in the slots, in slot order.</summary>
    public List<ItemInfo> GetUseItemInfoList()
    {
        List<ItemInfo> list = new List<ItemInfo>();
        for (int i = 0; i < useList.Count; i++)
        {
            if (useList[i].itemInfo != null)
            {
                list.Add(useList[i].itemInfo);
            }
        }
        return list;
    }

    /// <summary>The empty slots, from slot index on and then from the first slot.</summary>
    public List<UIRetrieveItem> GetEmptyUseList(int index)
    {
        List<UIRetrieveItem> list = new List<UIRetrieveItem>();
        int start = index < 0 ? 0 : index;
        for (int i = 0; i < useList.Count; i++)
        {
            UIRetrieveItem item = useList[(start + i) % useList.Count];
            if (item.itemInfo == null)
            {
                list.Add(item);
            }
        }
        return list;
    }

    /// <summary>One field of a tab's sort key: value shifted left by weight bits.</summary>
    protected static long GetSortValue(int value, int weight = 0)
    {
        return EquipDataInfo.GetSortValue(value, weight);
    }

    /// <summary>Opens the confirm dialog that previews and then does the split or rebirth.</summary>
    public void DoSplitOrRebron(string title, ERetrieveType type, ERetrieveItemType itemType, List<ItemInfo> itemList, int costNum = 0)
    {
        UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.UIRetrieveResultPanel, title, type, itemType, itemList, costNum);
    }
}
