/*
 * Panel that shows the comeback rewards held in OperationActivityDataCenter.comebackRoleMsg and
 * sends a claim for them by the bean's id; both steps do nothing while that message is null.
 */
using System.Collections.Generic;

public class UIOperationComebackRolePanel : UIPanelCtrlBase
{
    public AwardGridCtrl awardGridCtrl;

    protected override void _OnOpen(params object[] obj)
    {
        SetAwardData();
    }

    private void SetAwardData()
    {
        if (OperationActivityDataCenter.comebackRoleMsg != null)
        {
            awardGridCtrl.ShowAwards(OperationActivityDataCenter.comebackRoleMsg.bean.list);
        }
    }

    public void OnGetAwardClicked()
    {
        if (OperationActivityDataCenter.comebackRoleMsg != null)
        {
            ActivityCGMessage.CG_Comeback_Role(OperationActivityDataCenter.comebackRoleMsg.bean.id);
        }
    }

    /// <summary>
    /// Fills the grid with five identical entries (kind GoodieBag, id 5, count 3) without reading
    /// comebackRoleMsg.
    /// </summary>
    public void Test()
    {
        List<RewardData> list = new List<RewardData>();

        for (int i = 0; i < 5; i++)
        {
            RewardData rData = new RewardData();
            rData.rewardId = 5;
            rData.rewardKind = (int)EItemType.GoodieBag;
            rData.rewardCount = 3;
            
            list.Add(rData);
        }

        awardGridCtrl.ShowAwards(list);

    }
}
