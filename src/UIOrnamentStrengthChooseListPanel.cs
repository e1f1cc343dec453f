using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The list on the ornament strengthen page where the player picks the material ornaments: every
/// unworn ornament except the target, the ones already chosen shown checked. Confirming hands the
/// picked ornaments, in list order, to choosedItemEvent.
/// </summary>
public class UIOrnamentStrengthChooseListPanel : MonoBehaviour
{
    public UISuperGrid grid;

    /// <summary>
    /// Cell prefab; its UIChooseEquipItem sends OnItemCheckClick here.
    /// </summary>
    public GameObject ornamentPrefab;

    public GameObject emptyObj;
    public GameObject okBtn;

    /// <summary>
    /// How many materials fit in the strengthen page's slots.
    /// </summary>
    public int maxChooseCount = 5;

    public Action<List<OrnamentDataInfo>> choosedItemEvent;

    private List<ItemInfo> itemList = new List<ItemInfo>();

    public void Open(OrnamentDataInfo target, List<OrnamentDataInfo> choosed)
    {
        gameObject.SetActive(true);
        List<OrnamentDataInfo> others = OrnamentDataCenter.GetShiPingsNotEquipExceptKey(target.OrnamentBagInfo.key);
        others.Sort(OrnamentDataInfo.EnhanceChooseMaterialSortFunc);

        itemList = new List<ItemInfo>();
        foreach (OrnamentDataInfo data in others)
        {
            ItemInfo info = new ItemInfo();
            info.key = data.OrnamentBagInfo.key;
            info.itemType = (int)ItemType.ORNAMENT;
            info.itemId = data.ornamentsTempVO.ornamentsID;
            info.count = 1;
            info.itemLv = data.OrnamentBagInfo.lv;
            info.grade = data.ornamentsTempVO.grade;
            info.isCheck = choosed != null && choosed.Exists(c => c.OrnamentBagInfo.key == info.key);
            itemList.Add(info);
        }

        grid.ClearObjList(true);
        emptyObj.SetActive(itemList.Count == 0);
        okBtn.SetActive(itemList.Count > 0);
        if (itemList.Count > 0)
        {
            grid.SetInfoList<ItemInfo>(itemList, ornamentPrefab, false, true);
            grid.SetCallBackFunction(gameObject, string.Empty, true);
        }
    }

    public void Close()
    {
        gameObject.SetActive(false);
        grid.ClearObjList(true);
        itemList.Clear();
    }

    /// <summary>
    /// A check beyond maxChooseCount is taken back.
    /// </summary>
    public void OnItemCheckClick(UIChooseEquipItem item)
    {
        if (item.itemInfo.isCheck && itemList.FindAll(i => i.isCheck).Count > maxChooseCount)
        {
            item.itemInfo.isCheck = false;
            item.toggle.value = false;
        }
    }

    public void OnConfirmClick()
    {
        List<OrnamentDataInfo> choosed = new List<OrnamentDataInfo>();
        foreach (ItemInfo info in itemList)
        {
            if (info.isCheck)
            {
                OrnamentDataInfo data = OrnamentDataCenter.GetShiPingByKey(info.key);
                if (data != null)
                {
                    choosed.Add(data);
                }
            }
        }
        if (choosedItemEvent != null)
        {
            choosedItemEvent(choosed);
        }
        Close();
    }
}
