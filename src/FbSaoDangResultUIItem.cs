/*
 * Displays one row of a sweep result. Silver, diamond, hero-experience and player-experience
 * rewards with a positive count fill up to three fixed icon slots, and every other reward goes to
 * the award grid. The grid icons scale in one after another. The last icon's callback either
 * scrolls the panel up one cell, which makes the result panel add its next row, or, on the summary
 * row, tells the result panel to show its finished state. With no grid icons, that same step runs
 * at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class FbSaoDangResultUIItem : UISuperGridItemCtrl
{
    /// <summary>
    /// The three slots must match the three entries of isShow, because the loop after the reward
    /// scan indexes both arrays together.
    /// </summary>
    public UIIconCtrl[] awardCtrlArray = new UIIconCtrl[3];

    public AwardGridCtrl awardGrid;

    public UILabel waveIndexlabel;

    public GameObject objRewardInfo;

    public GameObject objEndLbl;

    SpringPanel springPanel;

    Transform springTarTrans;

    public void SetContent(List<RewardData> rewardDataList, int tempIndex, bool isEnd = false, SpringPanel sp = null, Transform targetTrans = null)
    {
        springPanel = sp;
        springTarTrans = targetTrans;
        objEndLbl.SetActive(isEnd);
        objRewardInfo.SetActive(!isEnd);
        // Even for a null list, the spring references and the end/reward visibility are set before
        // returning.
        if (rewardDataList == null)
        {
            return;
        }
        waveIndexlabel.text = string.Format(StormLocalization.Get("Fb_Sweep_Wave"), tempIndex);

        List<RewardData> otherRewardInfo = new List<RewardData>();
        int count = 0;
        bool[] isShow = new bool[3] { false, false, false };
        foreach (RewardData data in rewardDataList)
        {
            switch ((EItemType)data.rewardKind)
            {
                case EItemType.Silver:
                case EItemType.Diamond:
                case EItemType.HeroExp:
                case EItemType.PlayerExp:
                    // Zero-count currency rewards are skipped. A fourth or later one is counted
                    // but gets no slot.
                    if (data.rewardCount > 0)
                    {
                        if (count < awardCtrlArray.Length)
                        {
                            awardCtrlArray[count].gameObject.SetActive(true);
                            awardCtrlArray[count].SetInfo(data.rewardId, data.rewardKind, data.rewardCount);
                            isShow[count] = true;
                        }
                        count++;
                    }
                    break;
                default:
                    otherRewardInfo.Add(data);
                    break;
            }
        }
        for (int i = 0; i < isShow.Length; i++)
        {
            awardCtrlArray[i].gameObject.SetActive(isShow[i]);
        }
        awardGrid.ShowAwards(otherRewardInfo);
        // Only the last icon gets the callback, so the chain continues once the final animation
        // ends. Delays grow by 0.1s per icon: 0.2s, 0.3s, 0.4s.
        VoidDelegate voidDegFunc = null;
        if (awardGrid.listAwardCtrl.Count > 0)
        {
            for (int i = 0; i < awardGrid.listAwardCtrl.Count; i++)
            {
                if (i == awardGrid.listAwardCtrl.Count - 1)
                {
                    if (springTarTrans != null)
                    {
                        voidDegFunc = AwardAnim;
                    }
                    else if (isEnd)
                    {
                        voidDegFunc = FbSaoDangResultpanel.Instance.ShowLevelUpNotePanel;
                    }
                }
                UIAnimCenter.StartAnim(GetInstanceID(), awardGrid.listAwardCtrl[i].transform, Vector3.one * 0.01f, Vector3.one,
                    CurveMethod.Scale_EastIn, 0.2f + i * 0.1f, voidDegFunc);
            }
        }
        else if (springTarTrans != null)
        {
            AwardAnim();
        }
        else if (isEnd)
        {
            FbSaoDangResultpanel.Instance.ShowLevelUpNotePanel();
        }
    }

    void AwardAnim()
    {
        // This moves the scroll view target up by one cellHeight. When the spring finishes, it
        // calls ShowNextReward, which adds the next row.
        Vector3 nowPos = springTarTrans.localPosition;
        springPanel.target = new Vector3(nowPos.x, nowPos.y + cellHeight, nowPos.z);
        springPanel.strength = 10;
        springPanel.onFinished = FbSaoDangResultpanel.Instance.ShowNextReward;
        springPanel.enabled = true;
    }

    void OnDisable()
    {
        // This stops the spring and the animations started under this item's instance id, the same
        // key StartAnim used.
        if (springPanel != null)
        {
            springPanel.enabled = false;
        }

        UIAnimCenter.StopAnim(GetInstanceID());
    }
}
