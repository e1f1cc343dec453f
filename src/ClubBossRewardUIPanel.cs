/*
 * Shows a club boss's level rewards in two grids, first-kill and other, and routes each item's
 * click to ClickSingle on this object by name. A claimable item or the claim-all button sends a
 * claim request and records the claimed level in curLV. When ARMY_BOSS_GETREWARD data arrives,
 * GetRewardSuccess moves the matching canGetRewards entries into the shared reward popup. The
 * callback is registered in Start and removed in OnDestroy.
 */
using UnityEngine;

public class ClubBossRewardUIPanel : MonoBehaviour
{
    /// <summary>
    /// 首杀奖励
    /// </summary>
    public UISuperGrid firstRewardGrid;
    /// <summary>
    /// 其他奖励
    /// </summary>
    public UISuperGrid otherRewardGrid;
    /// <summary>
    /// 奖励项的Prefab
    /// </summary>
    public ClubWorldBossKillItemUI rewardItem;
    /// <summary>
    /// 领取全部按钮
    /// </summary>
    public GameObject goGetAll;
    /// <summary>
    /// 确定按钮
    /// </summary>
    public GameObject goSure;
    /// <summary>
    /// Level of the last single claim; -1 marks a claim-all request.
    /// </summary>
    private int curLV = -1;
    void Start()
    {
        DynamicDataCenter.RequestData(EmDataType.ARMY_BOSS_GETREWARD, GetRewardSuccess);
    }

    void Update()
    {
    }

    public void Show(int lv)
    {
        firstRewardGrid.SetInfoList(ClubBossDataCenter.instance.GetCurLvRewards(lv, true), rewardItem.gameObject);
        firstRewardGrid.SetCallBackFunction(gameObject, "ClickSingle");
        otherRewardGrid.SetInfoList(ClubBossDataCenter.instance.GetCurLvRewards(lv, false), rewardItem.gameObject);
        otherRewardGrid.SetCallBackFunction(gameObject, "ClickSingle");
        // Get All is shown only while some level has an unclaimed reward; otherwise only the
        // confirm button is shown.
        if (ClubBossDataCenter.instance.HasNewRewardByLv(-1) > 0)
        {
            goGetAll.SetActive(true);
            goSure.SetActive(false);
        }
        else
        {
            goGetAll.SetActive(false);
            goSure.SetActive(true);
        }
    }

    private void GetRewardSuccess(params object[] paras)
    {
        // A callback with no parameters is ignored.
        if (paras.Length < 1)
        {
            return;
        }
        //领奖提示
        if (ClubBossDataCenter.instance.canGetRewards.Count > 0)
        {
            CommonRewardPanel.Clear();
            // A positive curLV shows and removes only that level's entry; -1, as after
            // ClickGetAll, shows every entry.
            if (curLV > 0)
            {
                if (ClubBossDataCenter.instance.canGetRewards.ContainsKey(curLV))
                {
                    var data = ClubBossDataCenter.instance.canGetRewards[curLV];
                    CommonRewardPanel.NewItem(data.itemType, data.giftID);
                    ClubBossDataCenter.instance.canGetRewards.Remove(curLV);
                }
            }
            else
            {
                foreach (int lv in ClubBossDataCenter.instance.canGetRewards.Keys)
                {
                    var data = ClubBossDataCenter.instance.canGetRewards[lv];
                    CommonRewardPanel.NewItem(data.itemType, data.giftID);
                }
                // Cleared after the loop, since removing keys while enumerating Keys would throw.
                ClubBossDataCenter.instance.canGetRewards.Clear();
            }
            CommonRewardPanel.ShowList();
        }
    }

    void ClickSingle(ClubWorldBossKillItemUI item)
    {
        if (item.rewardData.rwType == ClubBossDataCenter.ERewardType.EReward_CanGet)
        {
            curLV = item.rewardData.lv;
            // The second argument is 1 for a new (first-kill) reward and 2 otherwise.
            ClubbossCGMessage.CG_Get_ClubBoss_Lv_Reward(item.rewardData.lv, item.rewardData.isNew ? 1 : 2);
        }
        else if (item.rewardData.rwType == ClubBossDataCenter.ERewardType.EReward_NotCanGet)
        {
            // The localized condition text receives the item's level as its first format argument.
            UIPopTipsManager.PopText(string.Format(StormLocalization.Get("Club_BossRewardReceiveCondition"), item.rewardData.lv));
        }
    }

    public void ClickGetAll()
    {
        if (ClubBossDataCenter.instance.HasNewRewardByLv(-1) > 0)
        {
            curLV = -1;
            // Level 0 with type 0 requests every claimable reward at once.
            ClubbossCGMessage.CG_Get_ClubBoss_Lv_Reward(0, 0);
        }
    }

    public void ClickClose()
    {
        gameObject.SetActive(false);
    }
    void OnDestroy()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.ARMY_BOSS_GETREWARD, GetRewardSuccess);
    }

    public void OnClick()
    {
        this.gameObject.SetActive(false);
    }
}
