/*
 * Lists the bag equipment that fits one slot position, leaving out any item that shares the equip
 * ID of the current piece, and opens a detail panel when a cell is clicked. _OnOpen stores the
 * current equip, the hero and the button mode, then RefreshEquipment fills the grid. OnCellClick
 * later reads those same fields to pass the current equip and hero on, and to pick which bottom
 * buttons the detail panel shows.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// 装备替换或选择界面
/// </summary>
public class ChooseEquipmentPanel : UIPanelCtrlBase
{
    public UISuperGrid equipsGrid;
    public GameObject itemPrefab;
    public UIGrid detailGrid;
    public GameObject equipDetailPrefab;
    public GameObject noEquipTip;

    private EquipDataInfo currentEquip;
    private HeroData hero;
    private int btnType;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        // Only obj[0], the slot position, is required. A missing hero argument leaves the hero
        // from the previous open in place, while the current equip and button type reset to null
        // and 0.
        int pos = (int)obj[0];
        if (obj.Length >= 2 && obj[1] != null)
        {
            currentEquip = (EquipDataInfo)obj[1];
        }
        else
        {
            currentEquip = null;
        }
        if (obj.Length >= 3 && obj[2] != null)
        {
            hero = obj[2] as HeroData;
        }
        if (obj.Length >= 4 && obj[3] != null)
        {
            btnType = (int)obj[3];
        }
        else
        {
            btnType = 0;
        }
        RefreshEquipment(pos);
    }

    protected override void _OnClose()
    {
        base._OnClose();
    }

    public void RefreshEquipment(int pos)
    {
        // Negating the ID sorts in descending order, so IDs 3, 9, 5 come out as 9, 5, 3. With no
        // current equip, nothing is filtered out.
        var equpis = BagDataCenter.GetEquipsInBagByPos(pos)
            .Where(equip => currentEquip == null || (equip.equipTemplateVO.equipID != currentEquip.equipTemplateVO.equipID)) 
            .OrderBy(equip => -equip.equipTemplateVO.equipID).ToList();
        if (equpis.Count > 0)
        {
            equipsGrid.SetInfoList(equpis, itemPrefab, false);
            equipsGrid.SetCallBackFunction(this.gameObject, "OnCellClick");
            if(noEquipTip !=null)
                noEquipTip.SetActive(false);
        }
        else
        {
            // The grid is emptied and the tip shown only when a tip object is assigned.
            if(noEquipTip !=null)
            {
                equipsGrid.SetInfoList<EquipDataInfo>(null, itemPrefab, false);

                noEquipTip.SetActive(true);
            }
        }
    }

    public void OnCellClick(object info)
    {
        if (info == null) return;
        UIBagItemDetail item = info as UIBagItemDetail;
        if (item == null || item.dataBass == null || (!(item.dataBass is EquipDataInfo))) return;

        EquipDataInfo data = item.dataBass as EquipDataInfo;
        // The detail panel gets the clicked item, the current equip and the hero, and this panel's
        // CloseClick is registered as its callback.
        UIPanelCtrlBase panel = UIPanelManagerGlobal.instance.OpenPanel("Global/EquipDetailPanel", data, currentEquip, hero);
        UIEquipDetailPanel detailPanel = panel as UIEquipDetailPanel;
        detailPanel.SetCallback(this.gameObject, "CloseClick");

		// 如果是在有按钮的方式打开的话 显示按钮
		if(btnType > 0)
		{
			detailPanel.SetBottomBtn(detailPanel.detailPanel1, btnType);

		}
		else
		{
			detailPanel.SetBottomBtn(detailPanel.detailPanel2, 1);
		}
    }
}
