using System.Collections.Generic;

/// <summary>
/// The result of a five-times arena challenge (opened by the grab result reply of status Challege
/// with { msg, false }): the reply's result and every reward of its five challenges.
/// </summary>
public class ArenaChallenge5TimesResultpanel : UIPanelCtrlBase
{
    public UILabel resultLabel;
    public AwardGridCtrl awardGrid;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        if (obj.Length < 1)
        {
            return;
        }
        GC_Grab_Result_Msg msg = (GC_Grab_Result_Msg)obj[0];
        resultLabel.text = msg.result.ToString();
        List<RewardData> rewardList = new List<RewardData>();
        foreach (RewardsList rewards in msg.rewardsList)
        {
            rewardList.AddRange(rewards.rewardDataList);
        }
        awardGrid.ShowAwards(rewardList);
    }
}
