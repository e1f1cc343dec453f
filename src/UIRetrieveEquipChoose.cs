/*
 * A multi-choice picker for equipment splitting. Open shows the list and allows up to maxNum
 * checked items, 6 by default. OnItemCheckClick refuses worn equipment and rolls back any check
 * beyond maxNum. Confirm collects every ItemInfo whose isCheck is set and passes them to the
 * handler's UIRetrieveEquipSplitPanel.ChooseCallback, then closes.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 回收装备选择界面
/// </summary>
public class UIRetrieveEquipChoose : MonoBehaviour {

    /// <summary>
    /// 回收界面视图
    /// </summary>
    public UIRetrievePanel retrievePanel;

    /// <summary>
    /// 滚动表格
    /// </summary>
    public UISuperGrid grid;

    /// <summary>
    /// 装备预设
    /// </summary>
    public GameObject euqipPerfab;

    /// <summary>
    /// 无装备提示界面
    /// </summary>
    public GameObject emptyObj;

    /// <summary>
    /// 确认按钮
    /// </summary>
    public GameObject okBtn;

    private GameObject handler;

    /// <summary>
    /// 最大可选择数
    /// </summary>
    private int maxNum;

    /// <summary>
    /// 装备或饰品数据列表
    /// </summary>
    private List<ItemInfo> equipList;


    /// <summary>
    /// 打开方法
    /// </summary>
    /// <param name="equipList">装备或饰品数据列表</param>
    /// <param name="handler">执行器</param>
    /// <param name="maxNum">最大选择数量</param>
    public void Open(List<ItemInfo> equipList, GameObject handler, int maxNum = 6) {
        gameObject.SetActive(true);
        emptyObj.SetActive(false);
        // The list is kept because selection is read from the ItemInfo objects themselves. Items
        // already checked before Open therefore count too.
        this.equipList = equipList;

        this.handler = handler;
        this.maxNum = maxNum;
        // OnEquipItemClick is named as the cell click callback, but its body is empty. Selection
        // is handled through OnItemCheckClick.
        this.RefreshData(equipList, euqipPerfab, "OnEquipItemClick");
    }

    /// <summary>
    /// 关闭方法
    /// </summary>
    public void Close() {
        gameObject.SetActive(false);
        grid.ClearObjList(true);
        retrievePanel.ShowMainPanel();
    }

    /// <summary>
    /// 刷新数据
    /// </summary>
    /// <param name="list">装备或饰品数据列表</param>
    /// <param name="perfab">装备或饰品预设</param>
    /// <param name="clickFunc">点击之后执行方法</param>
    private void RefreshData(List<ItemInfo> list, GameObject perfab, string clickFunc) {
        this.grid.ClearObjList(true);

        if (list == null || list.Count == 0) {
            this.okBtn.SetActive(false);
            this.emptyObj.SetActive(true);
        } else {
            this.okBtn.SetActive(true);
            grid.SetInfoList<ItemInfo>(list, perfab, false, true);
            grid.SetCallBackFunction(this.gameObject, clickFunc, true);
        }
    }

    /// <summary>
    /// 装备被点击
    /// </summary>
    /// <param name="equipItem">装备或武将</param>
    private void OnEquipItemClick(UIChooseEquipItem equipItem) { 
        
    }

    /// <summary>
    /// 确认按钮点击事件
    /// </summary>
    public void OnConfirmClick() {

        if (null != handler) {
            List<ItemInfo> list = new List<ItemInfo>();
            // The order of the list is kept in the result.
            foreach (ItemInfo item in equipList) { 
                if(item.isCheck){
                    list.Add(item);
                }
            }
            UIRetrieveEquipSplitPanel tab = handler.GetComponent<UIRetrieveEquipSplitPanel>();
            tab.ChooseCallback(list);
        }
        Close();
    }

    /// <summary>
    /// 装备或饰品选中方法
    /// </summary>
    /// <param name="chooseItem">装备或饰品</param>
    public void OnItemCheckClick(UIChooseEquipItem chooseItem) {
        // Worn equipment is rolled back in the data and the toggle, with a tip.
        if (chooseItem.itemInfo.equipType == ItemInfo.EquipType.Equip) {
            chooseItem.itemInfo.isCheck = false;
            chooseItem.toggle.value = false;
            UIPopTipsManager.PopText(StormLocalization.Get("BagEquipCanNotSplit"), true);
            return;
        }
        // An uncheck needs no limit check.
        if (!chooseItem.itemInfo.isCheck) return;

        // The count includes the cell just checked. For example, with maxNum 6 and six items
        // already checked, a seventh gives 7 > 6 and is rolled back.
        int checkedCount = 0;
        foreach (ItemInfo item in equipList) {
            if (item.isCheck)
                checkedCount++;
        }
        if (checkedCount > maxNum) {
            UIPopTipsManager.PopText(StormLocalization.Get("Retrieve_max_num"), true);
            chooseItem.itemInfo.isCheck = false;
            chooseItem.toggle.value = false;
            return;
        }
        
    }
}
