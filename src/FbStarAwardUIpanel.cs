/*
 * Shows the rewards of one star chest and lets the player claim it or, for some normal-wave
 * chests, start a challenge fight instead. _OnOpen reads the arguments, and SetInfo stores the
 * threshold, ID and level, sets the button through the AwardState setter and parses the reward
 * list from the chapter or level template. A BATTLE_FIELD_LEVEL_INFO callback re-derives the state
 * from gift records and star totals whenever that data changes. The template and gift record used
 * depend on UIFbLevelPanel's static elite and nightmare flags, read at each call.
 */
using System;
using UnityEngine;

public class FbStarAwardUIpanel : UIPanelCtrlBase
{
    /// <summary>
    /// Normal levels with an ID above this turn their third chest into a challenge.
    /// </summary>
    private const int MAX_SPECIAL_NORMAL_LEVEL_ID = 101;
    public UIButton3 button;
    public UILabel buttonText;
    public UILabel tipText;
    public AwardGridCtrl awardGrid;
    private BattleLevelInfoVO levelInfo;
    private BattleChapterTemplateVO chapterTempVO;
    private int curRequireNum = 0;
    private int curLevelID = 0;
    private EmAwardLevel awardLevel;
    private EmAwardState awardState;
    private bool isNormalWave;
    private int boxId;
    /// <summary>
    /// Setting the state also updates the button, which is enabled only for CAN_GET; challenge
    /// chests use challenge labels in place of reward labels. NONE leaves the button unchanged.
    /// </summary>
    public EmAwardState AwardState
    {
        get
        {
            return awardState;
        }
        set
        {
            // Computed before the assignment from boxId, isNormalWave and curLevelID, so those
            // have to be set first.
            bool isChallenge = IsChallenge(boxId);
            awardState = value;
            switch (awardState)
            {
                case EmAwardState.CAN_NOT_GET:
                    button.isEnabled = false;
                    string btnNormalDebugStr = isChallenge ? "FBStarBox_Challenge" : "FB_Award_NotReach";
                    buttonText.text = StormLocalization.Get(btnNormalDebugStr);
                    break;
                case EmAwardState.CAN_GET:
                    button.isEnabled = true;
                    string btnCanGetDebugStr = isChallenge ? "FBStarBox_Challenge" : "FB_Award_CanGet";
                    buttonText.text = StormLocalization.Get(btnCanGetDebugStr);
                    break;
                case EmAwardState.ALREADY_GET:
                    button.isEnabled = false;
                    string btnAlreadyGetDebugStr = isChallenge ? "FBStarBox_Finished" : "FB_Award_AlreadyGet";
                    buttonText.text = StormLocalization.Get(btnAlreadyGetDebugStr);
                    break;
            }
        }
    }
    private bool IsChallenge(int boxID)
    {
        // True only for a normal-wave chest with box ID 3 on a level above 101: level 102 box 3 is
        // a challenge, level 101 box 3 is not.
        return isNormalWave && curLevelID > MAX_SPECIAL_NORMAL_LEVEL_ID && boxId == 3;
    }
    protected override void _OnOpen(params object[] obj)
    {
        // The fifth and sixth arguments are optional; the box ID defaults to 1 and the normal-wave
        // flag to false, so without them no chest is a challenge.
        if (obj.Length > 4)
        {
            boxId = (int)obj[4];
        }
        else
        {
            boxId = 1;
        }
        if (obj.Length > 5)
        {
            isNormalWave = (bool)obj[5];
        }
        else
        {
            isNormalWave = false;
        }
        // SetInfo runs after boxId and isNormalWave are set, because the AwardState setter and
        // IsChallenge read them.
        SetInfo((int)obj[0], (int)obj[1], (EmAwardLevel)obj[2], (EmAwardState)obj[3]);
        RequestDataFromDataCenter(true);
    }
    protected override void _OnClose()
    {
        RequestDataFromDataCenter(false);
    }
    private void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {
            DynamicDataCenter.RequestData(EmDataType.BATTLE_FIELD_LEVEL_INFO, UpdateAward, true);
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.BATTLE_FIELD_LEVEL_INFO, UpdateAward);
        }
    }
    private void UpdateAward(params object[] objs)
    {
        // Elite and nightmare modes read per-chapter gift records and star totals, while normal
        // levels index battleFieldLevelInfoList by level ID.
        if (UIFbLevelPanel.isElite)
        {
            EliteWaveGiftInfo eliteWaveGiftInfo = BattleFieldDataCenter.GetEliteWaveGiftInfo(curLevelID);
            UpdateButtonState(eliteWaveGiftInfo == null ? null : eliteWaveGiftInfo.giftInfoList, BattleFieldDataCenter.GetEliteStarTotalNumberByChapterID(curLevelID));
        }
        else if (UIFbLevelPanel.isNightmare)
        {
            EliteWaveGiftInfo eliteWaveGiftInfo = BattleFieldDataCenter.GetNightmareWaveGiftInfo(curLevelID);
            UpdateButtonState(eliteWaveGiftInfo == null ? null : eliteWaveGiftInfo.giftInfoList, BattleFieldDataCenter.GetNightmareStarTotalNumberByChapterID(curLevelID));
        }
        else
        {
            GC_War_Info_Msg war_Info_Msg = BattleFieldDataCenter.battleFieldLevelInfoList[curLevelID];
            UpdateButtonState(war_Info_Msg.GiftInfoList, BattleFieldDataCenter.GetNormalStarTotalNumberByLevelID(curLevelID));
        }
    }
    private void UpdateButtonState(System.Collections.Generic.List<GiftInfo> GiftInfoList, int totalStarNum)
    {
        // A gift record whose giftId equals the award level marks the chest as claimed, and a null
        // list means nothing is claimed. Otherwise the star total against the threshold decides,
        // e.g. 20 stars for a threshold of 24 gives CAN_NOT_GET.
        bool isAwardReceived = false;
        if (GiftInfoList != null)
        {
            foreach (GiftInfo giftinfo in GiftInfoList)//奖励列表
            {
                if (giftinfo.giftId == (int)awardLevel)
                {
                    isAwardReceived = true;
                }
            }
        }
        if (isAwardReceived)
        {
            AwardState = EmAwardState.ALREADY_GET;
        }
        else
        {
            if (totalStarNum >= curRequireNum)
            {
                AwardState = EmAwardState.CAN_GET;
            }
            else
            {
                AwardState = EmAwardState.CAN_NOT_GET;
            }
        }
        // Re-runs SetInfo so the tip and the reward grid match the new state.
        SetInfo(curRequireNum, curLevelID, awardLevel, AwardState);
    }
    public void SetInfo(int requireNum, int levelID, EmAwardLevel level, EmAwardState state)
    {
        curRequireNum = requireNum;
        curLevelID = levelID;
        awardLevel = level;
        AwardState = state;
        if (IsChallenge(boxId))
        {
            //挑战
            if (state == EmAwardState.CAN_NOT_GET)
            {
                //不可挑战
                int curStarNum = BattleFieldDataCenter.GetNormalStarTotalNumberByLevelID(levelID);
                // Shows how many stars are still missing, e.g. threshold 30 with 24 stars shows 6;
                // the normal star total is used because only normal chests can be challenges.
                tipText.text = string.Format(StormLocalization.Get("FBStarBox_NotOpenTip"), curRequireNum - curStarNum);
                tipText.color = Color.red;
            }
            else if (state == EmAwardState.CAN_GET)
            {
                tipText.text = StormLocalization.Get("FBStarBox_CanChallengeTip");
                tipText.color = Color.green;
            }
            else
            {
                tipText.text = string.Empty;
            }
        }
        else
        {
            //非挑战，不提示
            tipText.text = string.Empty;
        }

        // Elite and nightmare share the chapter template lookup, with the elite flag choosing
        // between them; otherwise the level template is used.
        if (UIFbLevelPanel.isElite || UIFbLevelPanel.isNightmare)
        {
            chapterTempVO = BattleFieldDataCenter.GetBattleChapterTemplateVO(levelID, UIFbLevelPanel.isElite);
        }
        else
        {
            levelInfo = StaticDataCenter.GetBattleLevelInfoTemplate(levelID);
        }
        if ((UIFbLevelPanel.isElite == false && levelInfo != null) ||
          (UIFbLevelPanel.isNightmare == false && levelInfo != null) ||
          ((UIFbLevelPanel.isElite || UIFbLevelPanel.isNightmare) && chapterTempVO != null)
          )
        {
            string strRewardText = null;
            // The award level picks one of three gift strings; any other value leaves
            // strRewardText null.
            switch ((StarAwardLevel)level)
            {
                case StarAwardLevel.Level1:
                    if (UIFbLevelPanel.isElite || UIFbLevelPanel.isNightmare)
                    {
                        strRewardText = chapterTempVO.starGift1;
                    }
                    else
                    {
                        strRewardText = levelInfo.starGift1;
                    }
                    break;
                case StarAwardLevel.Level2:
                    if (UIFbLevelPanel.isElite || UIFbLevelPanel.isNightmare)
                    {
                        strRewardText = chapterTempVO.starGift2;
                    }
                    else
                    {
                        strRewardText = levelInfo.starGift2;
                    }
                    break;
                case StarAwardLevel.Level3:
                    if (UIFbLevelPanel.isElite || UIFbLevelPanel.isNightmare)
                    {
                        strRewardText = chapterTempVO.starGift3;
                    }
                    else
                    {
                        strRewardText = levelInfo.starGift3;
                    }
                    break;
            }
            // Rewards are '|'-separated entries, each a comma-separated kind, ID and count, so
            // "1,100,5|2,3,10" gives two rewards. int.Parse throws on a non-number, and an entry
            // with fewer than three parts throws on indexing.
            string[] rewardArr = strRewardText.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            System.Collections.Generic.List<RewardData> awardLst = new System.Collections.Generic.List<RewardData>();
            for (int i = 0; i < rewardArr.Length; i++)
            {
                string[] item = rewardArr[i].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                RewardData rewardData = new RewardData();
                rewardData.rewardKind = int.Parse(item[0]);
                rewardData.rewardId = int.Parse(item[1]);
                rewardData.rewardCount = int.Parse(item[2]);
                awardLst.Add(rewardData);
            }
            awardGrid.ShowAwards(awardLst, false, false);
        }
    }

    public void OnBtnGetStarAwardClicked()
    {
        // Challenge chests start a fight on a wave ID built from the level, e.g. level 102 with
        // box 3 gives 102 * 100 + 71 + 2 = 10273. Other chests play the map's open effect and send
        // the reward request for their mode.
        if (IsChallenge(boxId))
        {
            //请求进入英雄舞台
            WarCGMessage.CG_War_Start(0, curLevelID * 100 + 71 + boxId - 1, 1, true);
        }
        else
        {
            // Played before the request is sent; FbStarAwardBox.PlayOpenEffect acts only on the
            // clicked box, and only while it is claimable.
            UIFbLevelPanel.instance.PlayAwardBoxOpenEffect();
            if (UIFbLevelPanel.isElite)
            {
                WarCGMessage.CG_EliteWar_getReward(chapterTempVO.levelID, (int)awardLevel);
            }
            else if (UIFbLevelPanel.isNightmare)
            {
                WarCGMessage.CG_HardWave_getReward(chapterTempVO.levelID, (int)awardLevel);
            }
            else
            {
                WarCGMessage.CG_War_getReward(levelInfo.levelID, (int)awardLevel);
            }
        }
        // The panel closes on both paths right after the message is sent.
        CloseClick(); //打开此页面，关闭自己
    }

    public void OnClick() //关闭
    {
        CloseClick();
    }
}
