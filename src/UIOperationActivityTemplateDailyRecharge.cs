/*
 * Lists every daily-recharge template and marks each one as recharged when its ID appears in the
 * activity's charge list. OnOpen checks and stores the OperationActiviyData passed first. Init
 * then calls RefreshGrid, which builds one entry per template from DayRechargeTemplateVODataCenter
 * and hands the list to the grid with the item prefab.
 */
using System.Collections.Generic;

public class UIOperationActivityTemplateDailyRecharge : UIOperationActivityTemplate
{
    public UISuperGrid listGrid;
    public UIOperationActivityDailyRechargeItem itemPerfab;

    public override void OnOpen(UIPanelCtrlBase parentPanel, params object[] obj)
    {
        base.OnOpen(parentPanel, obj);

		if (obj == null || obj.Length == 0) {
			OnClose();
			return;
		}
        OperationActiviyData data = obj[0] as OperationActiviyData;
		if (data == null) {
			OnClose();
			return;
		}

		activityData = data;

        Init();
    }

    public override void OnClose()
    {
        base.OnClose();

        activityData = null;
    }

    public override void Init()
    {
        base.Init();

        RefreshGrid();
    }

    private void RefreshGrid()
    {
        // Template IDs already recharged; the inner loop is a linear search, so a duplicate ID
        // here has no extra effect.
        List<int> rechargeId = activityData.activityDailyRecharge.charge;
        DayRechargeTemplateVO[] tmpllist = DayRechargeTemplateVODataCenter.instance.array;

        // One entry per template, in the template array's order, whether recharged or not.
        List<OperationActivityDailyRechargeItemData> dataList = new List<OperationActivityDailyRechargeItemData>(tmpllist.Length);
        for (int i = 0; i < tmpllist.Length; i++)
        {
            OperationActivityDailyRechargeItemData data = new OperationActivityDailyRechargeItemData();
            data.tmpl = tmpllist[i];
            data.hasRecharged = false;
            for (int j = 0; j < rechargeId.Count; j++)
            {
                if (data.tmpl.ID == rechargeId[j])
                {
                    data.hasRecharged = true;
                    break;
                }
            }

            dataList.Add(data);
        }

        listGrid.SetInfoList<OperationActivityDailyRechargeItemData>(dataList, itemPerfab.gameObject);
    }

    
}
