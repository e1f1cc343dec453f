/*
 * Shows one sweep result row: either a stage label with reward icons that scale in one after
 * another, or an end label. When the last icon finishes animating, or at once if there are no
 * icons, the row springs the given SpringPanel up one cell, after which the result panel shows its
 * next reward. Without a spring target, the end row instead asks for the level-up note.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIDailySaoDangResultItem : UISuperGridItemCtrl
{

	public AwardGridCtrl awardGrid;

	public UIIconCtrl[] awardCtrlArray = new UIIconCtrl[3];

	public UILabel waveIndexlabel;

	public GameObject objRewardInfo;

	public GameObject objEndLbl;

    private SpringPanel springPanel;

    private Transform springTarTrans;

	public void SetContent(List<RewardData> rewardDataList, int tempIndex, bool isEnd = false, SpringPanel sp = null, Transform targetTrans = null)
	{
        springPanel = sp;
        springTarTrans = targetTrans;
		objEndLbl.SetActive(isEnd);
		objRewardInfo.SetActive(!isEnd);
		// With a null list, only the end/info toggle above takes effect.
		if (rewardDataList == null)
		{
			return;
		}

		waveIndexlabel.text  = string.Format(StormLocalization.Get("Daily_Sweep_stage"), DailyInstanceDataCenter.stage);
		awardGrid.ShowAwards(rewardDataList, false);

        VoidDelegate callBack = null;
		if (awardGrid.listAwardCtrl.Count > 0)
        {
            for (int i = 0; i < awardGrid.listAwardCtrl.Count; ++i)
            {
                // Only the last icon gets a callback; callBack is null for the earlier ones. Icons
                // start 0.1 seconds apart, beginning at 0.2 seconds.
                if (i == awardGrid.listAwardCtrl.Count - 1)
                {
                    if (springTarTrans != null)
                    {
                        callBack = AwardAnim;
                    }
                    else if (isEnd)
                    {
                        callBack = UIDailySaoDangResultPanel.Instance.ShowLevelUpNotePanel;
                    }
                }
                UIAnimCenter.StartAnim(GetInstanceID(), awardGrid.listAwardCtrl[i].transform, Vector3.one * 0.01f, Vector3.one, CurveMethod.Scale_EastIn, 0.2f + i * 0.1f, callBack, false);
            }
        }
        else
        {
            if (springTarTrans != null)
            {
                AwardAnim();
            }
            else if (isEnd)
            {
                UIDailySaoDangResultPanel.Instance.ShowLevelUpNotePanel();
            }
        }
	}

    /// <summary>
    /// 展示奖励及弹跳结果面板
    /// </summary>
    private void AwardAnim()
    {
        Vector3 tempV3 = springTarTrans.localPosition;
        // Sets the spring target one cellHeight above the given transform with strength 10; when
        // the spring finishes, the result panel shows its next reward.
        springPanel.target = new Vector3(tempV3.x, tempV3.y + cellHeight, tempV3.z);
        springPanel.strength = 10;
        springPanel.onFinished = UIDailySaoDangResultPanel.Instance.ShowNextReward;
        springPanel.enabled = true;
    }
	
	void OnDisable()
	{
        // Stops any running spring and this row's scale animations.
        if (springPanel != null)
        {
            springPanel.enabled = false;
        }
		UIAnimCenter.StopAnim(GetInstanceID());
	}
}
