using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The beast soul compound panel (City/CompoundBeastSoulPanel). Compound all asks the server to
/// combine every soul that can be; the full soul list it sends back arrives through
/// OnCompoundAllFinished while the old counts are still held, and the souls gained are shown as
/// rewards.
/// </summary>
public class CompoundBeastSoulPanel : UIPanelCtrlBase
{
    public static CompoundBeastSoulPanel instance;

    [HideInInspector]
    public bool isCompoundAll = false;

    protected override void _OnOpen(params object[] obj)
    {
        instance = this;
        isCompoundAll = false;
    }

    protected override void _OnClose()
    {
        instance = null;
        isCompoundAll = false;
    }

    public void OnCompoundAllBtnClick()
    {
        if (isCompoundAll || !GodBeastDataCenter.ThereIsBeastSoulToCompound())
        {
            return;
        }
        isCompoundAll = true;
        FlagCGMessage.CG_Compose_All_Flag();
    }

    /// <summary>
    /// Each soul whose count in msg is above the count held now is a gain.
    /// </summary>
    public void OnCompoundAllFinished(GC_Get_FlagList_Msg msg)
    {
        isCompoundAll = false;
        List<RewardData> gained = new List<RewardData>();
        foreach (Flag flag in msg.flagList)
        {
            int oldCount = GodBeastDataCenter.GetSoulCount(flag.id);
            if (flag.count > oldCount)
            {
                RewardData reward = new RewardData();
                reward.rewardKind = (int)EItemType.flag;
                reward.rewardId = flag.id;
                reward.rewardCount = flag.count - oldCount;
                gained.Add(reward);
            }
        }
        if (gained.Count > 0)
        {
            UIPanelManagerGlobal.instance.OpenPanel("Global/CommonRewardPanel", gained);
        }
    }
}
