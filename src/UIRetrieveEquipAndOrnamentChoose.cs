/*
 * A single-choice picker for retrieval. Open fills the grid with the given ItemInfo list, and
 * cells report their toggles through OnItemCheckClick. Items that a hero is wearing (equipType not
 * None) are refused with a tip. Otherwise the newly checked cell replaces the previous choice, so
 * at most one stays chosen. Confirm passes the choice in a one-element list to the handler's
 * UIRetrieveTab.ChooseCallback and then closes back to the main panel.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 回收装备武将饰品选择界面
/// </summary>
public class UIRetrieveEquipAndOrnamentChoose : MonoBehaviour {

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
    public GameObject equipPerfab;

    /// <summary>
    /// 无装备提示界面
    /// </summary>
    public GameObject emptyObj;

    /// <summary>
    /// 确认按钮
    /// </summary>
    public GameObject okBtn;
    /// <summary>
    /// 物品信息
    /// </summary>
    private ItemInfo chooseItem;

    private GameObject handler;

    /// <summary>
    /// 当前选中的
    /// </summary>
    private UIChooseEquipItem curCheckItem;

    /// <summary>
    /// 打开方法
    /// </summary>
    /// <param name="equipList">装备或饰品数据列表</param>
    /// <param name="handler">执行器</param>
    public void Open(List<ItemInfo> equipList, GameObject handler) {
        gameObject.SetActive(true);
        // Hidden first, because RefreshData only shows it for an empty list and never hides it.
        emptyObj.SetActive(false);
        this.handler = handler;
        this.RefreshData(equipList, equipPerfab);
    }

    /// <summary>
    /// 关闭方法
    /// </summary>
    public void Close() {
        gameObject.SetActive(false);
        // Clears the grid and the chosen item, then gives the view back to the retrieve panel's
        // main page.
        grid.ClearObjList(true);
        chooseItem = null;
        retrievePanel.ShowMainPanel();

    }

    /// <summary>
    /// 刷新数据
    /// </summary>
    /// <param name="list">装备或饰品数据列表</param>
    /// <param name="perfab">装备或饰品预设</param>
    private void RefreshData(List<ItemInfo> list, GameObject perfab) {
        this.grid.ClearObjList(true);

        // With a null or empty list the confirm button is hidden and the empty hint is shown
        // instead of cells.
        if (list == null || list.Count == 0) {
            this.okBtn.SetActive(false);
            this.emptyObj.SetActive(true);
        } else {
            this.okBtn.SetActive(true);
            grid.SetInfoList<ItemInfo>(list, perfab, false, true);
            grid.SetCallBackFunction(this.gameObject, string.Empty, true);
        }
    }

    /// <summary>
    /// 装备或饰品选中方法
    /// </summary>
    /// <param name="chooseItemDetail">装备或饰品</param>
    public void OnItemCheckClick(UIChooseEquipItem chooseItemDetail) {
        // A worn item is rolled back in both the data and the toggle, and a tip is shown. The
        // localized format receives an empty string as its argument.
        if (chooseItemDetail.itemInfo.equipType == ItemInfo.EquipType.Equip) {
            chooseItemDetail.itemInfo.isCheck = false;
            chooseItemDetail.toggle.value = false;
            UIPopTipsManager.PopText(string.Format(StormLocalization.Get("Retreve_equipHasHero_prompt_reborn"), string.Empty), true);
            return;
        }
        if (chooseItemDetail.itemInfo.equipType == ItemInfo.EquipType.Ornament) {
            chooseItemDetail.itemInfo.isCheck = false;
            chooseItemDetail.toggle.value = false;
            UIPopTipsManager.PopText(string.Format(StormLocalization.Get("Retreve_ornamentHasHero_prompt_reborn"), string.Empty), true);
            return;
        }

        // Unchecks the previously chosen cell so that only one toggle stays on.
        if (this.curCheckItem != null && this.curCheckItem != chooseItemDetail) {
            curCheckItem.itemInfo.isCheck = false;
            curCheckItem.toggle.value = false;
        }
        // The old choice's flag is cleared even when the same cell is clicked again. The line
        // below then sets it from the toggle.
        if (this.chooseItem != null) {
            chooseItem.isCheck = false;
            chooseItem = null;
        }
        this.curCheckItem = chooseItemDetail;
        // Choosing follows the toggle value, so unchecking a cell leaves nothing chosen.
        this.chooseItem = curCheckItem.toggle.value ? curCheckItem.itemInfo : null;
    }

    /// <summary>
    /// 确认按钮点击事件
    /// </summary>
    public void OnConfirmClick() {
        if (null != handler) {
            List<ItemInfo> list = new List<ItemInfo>();
            // When nothing is chosen, the list holds a single null entry.
            list.Add(chooseItem);
            UIRetrieveTab tab = handler.GetComponent<UIRetrieveTab>();
            tab.ChooseCallback(list);
        }
        Close();
    }
}
