using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Club red packet panel. While it is open, a pick reply plays the opening animation through
/// Instance and then shows the rewards the reply put in the common reward list.
/// </summary>
public class ClubRedPacketPanel : UIPanelCtrlBase
{
    public static ClubRedPacketPanel Instance;

    public GameObject pickAnimObj;
    public float pickAnimTime = 1f;

    private List<RewardData> pickRewards;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        Instance = this;
    }

    protected override void _OnClose()
    {
        base._OnClose();
        CancelInvoke("ShowPickRewards");
        pickAnimObj.SetActive(false);
        Instance = null;
    }

    public void PlayPickRPAnimation(List<RewardData> rewards)
    {
        pickRewards = rewards;
        pickAnimObj.SetActive(true);
        Invoke("ShowPickRewards", pickAnimTime);
    }

    void ShowPickRewards()
    {
        pickAnimObj.SetActive(false);
        if (pickRewards != null && pickRewards.Count > 0)
        {
            CommonRewardPanel.ShowList();
        }
    }
}
