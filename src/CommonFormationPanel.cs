/*
 * Lets the player edit a hero lineup for one feature, picked by a string tag, on a working copy
 * that is saved only on request. _OnOpen loads the stored lineup for the tag into tempFormation
 * and calls UpdateData, which rebuilds both grids and the total power from that list. Clicks in
 * either grid add or remove hero keys in tempFormation and call UpdateData again, so that list is
 * the one state every view is drawn from. OnSaveFormation writes the list back under the same tag,
 * runs the caller's callback and closes, with an animated close when a clip is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CommonFormationPanel : UIPanelCtrlBase
{
    private string funcitonTag;             // 调用来源标记
    private Action callBack;

    // 上阵和下阵
    public UISuperGrid upFormationGrid;
    public GameObject upItem;
    public UISuperGrid downFormationGrid;
    public GameObject downItem;
    public UILabel totalPowerLbl;           // 战斗力

    // 掉落资源
    public GameObject readyGet;
    public UIIconCtrl rewardIcon;           // 地下城首胜掉落
    public UIIconCtrl[] rewardRes;          // 地下城首胜掉落(0: gold; 1: player_exp; 2: hero_exp)

    //Animation close
    public Animation uiAnimation;
    public AnimationClip closeAnimClip;

    // 是否是副本出站阵容界面
    public bool isFbFomationPanel = false;
    public UIParticleEffect powerChangeEff;

    // 奖励和战力的界面
    public GameObject awardTrans;
    public GameObject powerTrans;

    public UILabel powerTransLab;


    /// <summary>
    /// These three are set only in UpdateData and only for the known tags. Any other tag keeps the
    /// previous values, and the starting 0 for maxNum yields an empty upper grid.
    /// </summary>
    private int limitNum;       // 阵容上限(英雄)
    private int nextNum;        // 开放下一个阵容的等级
    private int maxNum;         // 阵容上限(栏目数)
    private long totalPower;    // 阵容总战力
    /// <summary>
    /// Hero keys in slot order; edits stay here until OnSaveFormation.
    /// </summary>
    private List<long> tempFormation = null;     // 临时阵容记录

    protected override void _OnOpen(params object[] objs)
    {
        // Created before the early returns below so the click handlers never see a null list.
        if(tempFormation == null)
        {
            tempFormation = new List<long>();
        }

        if (objs == null || objs.Length < 1)
            return;

        // Expected arguments are objs[0], the lineup tag; objs[1], an optional Action run after
        // saving; and, for the NormalBattle tag, objs[2], a boxed int wave ID.
        funcitonTag = objs[0].ToString();
        if (objs.Length > 1)
            callBack = objs[1] as Action;
        else
            callBack = null;

        if (string.IsNullOrEmpty(funcitonTag))
            return;
        TDDebug.LogUI("CommonFormationPanel Opened from tag: " + funcitonTag);

        long[] formList = CommonFormation.LoadFormation(funcitonTag);
        // A tag with no stored lineup starts from an empty list.
        if (formList == null)
            formList = new long[0];
        tempFormation = new List<long>(formList);
        UpdateData();

        // Fb奖励数据
        if ("NormalBattle" == funcitonTag)
        {
            if (awardTrans != null)
                awardTrans.gameObject.SetActive(true);
            if (powerTrans != null)
                powerTrans.gameObject.SetActive(false);

            // The cast unboxes, so objs[2] must be an int.
            if (objs.Length > 2)
                SetFirstWinRewardInfo((Int32)objs[2]);
        }
        else
        {
            if (awardTrans != null)
                awardTrans.gameObject.SetActive(false);
            if (powerTrans != null)
                powerTrans.gameObject.SetActive(true);
        }
    }

    protected override void _OnClose() { }

    /// <summary>
    /// Refreshs the data. 
    /// 只能在Panel打开的情况下更新数据
    /// </summary>
    public void UpdateData()
    {
        // Recomputed from scratch on every call from the heroes drawn in the upper grid.
        totalPower = 0;
        bool ignoreLock = true;

        // 初始化
        switch (funcitonTag)
        {
            case "HangUpDataCenter":
                // Both the open slot count and the next unlock level come from the player-level
                // template for the current level: the idle-team column here, the PvP column for
                // the battle tags.
                limitNum = PlayerExpTemplateVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleInfoBean.lv).Idleteam;
                nextNum = GetNextIdleSlotOpenLv();
                maxNum = 12;
                break;
            case "NormalBattle":
            case "EliteCopyFormation":
            case "DailyInstanceTag":
                limitNum = PlayerExpTemplateVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleInfoBean.lv).pvpPlayer;
                nextNum = GetNextPvpSlotOpenLv();
                maxNum = 8;
                break;
            default:
                break;
        }

        // 刷新上阵表
        List<ItemInfo> upList = new List<ItemInfo>();
        List<ItemInfo> downList = new List<ItemInfo>();
        HeroData data = null;
        ItemInfo info = null;
        bool hasSettedLockTips = false;
        List<ItemInfo> lastHeroInfoList = new List<ItemInfo>();

        int heroCount = 0;

        // Each of the maxNum slots becomes one cell. It holds a hero while i is inside both the
        // lineup and limitNum, an empty open slot while i < limitNum, and otherwise a locked slot.
        // For example, limitNum 3, maxNum 8 and two heroes give heroes in slots 0-1, an empty slot
        // 2 and locked slots 3-7.
        for (int i = 0; i < maxNum; ++i)
        {
            // Keys beyond limitNum stay in tempFormation but are neither drawn nor counted in the
            // total power.
            if (i < tempFormation.Count && i < limitNum)
            {
                data = HeroDataCenter.GetHeroDataByHeroKey(tempFormation[i]);
                if (data == null)
                {
                    // A key whose hero no longer exists is dropped from the lineup and the same
                    // index is retried. Later heroes shift up, so no blank slot is left.
                    tempFormation.RemoveAt(i);
                    --i;
                    continue;
                }
                else
                {
                    heroCount += 1;
                    info = MUtils.MakeItemInfo(tempFormation[i], EItemType.Hero);
                    totalPower += data.heroServerData.fightPower;
                }
            }
            else
            {
                info = MUtils.MakeItemInfo(0, EItemType.Hero);
                if (i < limitNum)
                {
                    info.SetEmpty();
                }
                else
                {
                    info.heroType = ItemInfo.HeroType.UnOpen;
                    info.customTips = string.Empty;
                    // Only the first locked slot carries the unlock text. A nextNum of 0 means no
                    // template entry raises the limit, so a fixed localized text is shown instead.
                    if (!hasSettedLockTips)
                    {
                        if (nextNum != 0)
                        {
                            info.customTips = StormLocalization.Get(string.Format("open at Lv.{0}", nextNum));
                            info.customLockTips = StormLocalization.Get(string.Format("Lv.{0}", nextNum));
                        }
                        else
                        {
                            info.customTips = StormLocalization.Get("EquipDetailPanel_btn04");
                        }
                        hasSettedLockTips = true;
                    }   
                }
            }
            info.ignoreLock = ignoreLock;
            info.showJob = true;
            upList.Add(info);
        }
        if (lastHeroInfoList.Count > 0)
        {
            upList.InsertRange(heroCount, lastHeroInfoList);
        }
        upFormationGrid.SetInfoList(upList, upItem, false);
        upFormationGrid.SetCallBackFunction(this.gameObject, "OnFormationUpClicked");

        // 刷新下阵表
        var heroList = HeroDataCenter.GetHeroData(0).OrderBy(hero => -hero.heroServerData.fightPower).ToList();
        for (int i = 0; i < heroList.Count; i++)
        {
            info = MUtils.MakeItemInfo(heroList[i].heroServerData.key, EItemType.Hero);

            info.isOnFormation = this.IsOnFormation(heroList[i].heroServerData.key);
            info.ignoreLock = ignoreLock;
            info.showJob = true;
            downList.Add(info);
        }
        downFormationGrid.SetInfoList(downList, downItem, false);
        downFormationGrid.SetCallBackFunction(this.gameObject, "OnFormationDownClicked");

        // 触发新手引导:阵型界面（下阵格子）
        BeginnersGuideLogic.BindUIObject(downFormationGrid, BeginnersGuideLogic.FbFomationPanelGuideId);

        // 刷新总战力
        if (powerChangeEff != null)
        {
            // The label's old text is compared before it is overwritten, so the effect plays only
            // when the total changed. If the assignment below ran first, the effect would always
            // stop.
            if (totalPowerLbl.text.Equals(totalPower.ToString()))
                powerChangeEff.Stop();
            else
                powerChangeEff.Play();
        }
        totalPowerLbl.text = totalPower.ToString();

        if(powerTransLab !=null)
            powerTransLab.text = totalPower.ToString();

    }



    /// <summary>
    /// 获取下一个待机位开放等级
    /// </summary>
    /// <returns>The next idle slot open lv.</returns>
    private int GetNextIdleSlotOpenLv()
    {
        // 获取待机位个数(玩家升级上线)
        int openLv = 0;
        // Returns the level of the first template entry, in array order, whose idle-team count
        // exceeds the current limit, or 0 if none does. For example, limit 3 with entries (lv 10,
        // 3) and (lv 15, 4) gives 15.
        for (int i = 0; i < PlayerExpTemplateVODataCenter.instance.array.Length; i++)
        {
            if (limitNum < PlayerExpTemplateVODataCenter.instance.array[i].Idleteam)
            {
                openLv = PlayerExpTemplateVODataCenter.instance.array[i].lv;
                break;
            }
   
        }
        return openLv;
    }

    /// <summary>
    /// 获取下一个PVP位开放等级
    /// </summary>
    /// <returns>The next pvp slot open lv.</returns>
    private int GetNextPvpSlotOpenLv()
    {
        // 获取待机位个数(玩家升级上线)
        int openLv = 0;
        // Same search over the PvP column; it relies on limitNum having been set just before.
        for (int i = 0; i < PlayerExpTemplateVODataCenter.instance.array.Length; i++)
        {
            if (limitNum < PlayerExpTemplateVODataCenter.instance.array[i].pvpPlayer)
            {
                openLv = PlayerExpTemplateVODataCenter.instance.array[i].lv;
                break;
            }
        }
        return openLv;
    }

    /// <summary>
    /// Determines whether this instance is on formation UI list the specified heroKey.
    /// </summary>
    /// <returns><c>true</c> if this instance is on formation UI list the specified heroKey; otherwise, <c>false</c>.</returns>
    /// <param name="heroKey">Hero key.</param>
    private bool IsOnFormation(long heroKey)
    {
        // A linear scan, called once per hero while the lower grid is built.
        for (int i = 0; i < tempFormation.Count; ++i)
        {
            if (heroKey == tempFormation[i])
                return true;
        }
        return false;
    }

    /// <summary>
    ///  获取地下城首胜奖励信息
    /// </summary>
    /// <param name="waveID">Wave ID.</param>
    private void SetFirstWinRewardInfo(int waveID)
    {
        BattleNormalSetVO battleNormalSetVo = BattleNormalSetVODataCenter.GetTemplateVO(waveID);
        // The first argument is the wave ID divided by 100 with integer division, so 1203 gives
        // 12.
        WaveInfo waveInfo = BattleFieldDataCenter.GetWaveStateInfo(waveID / 100, waveID);

        if (battleNormalSetVo != null)
        {
            // gold
            if (battleNormalSetVo.money != 0)
            {
                rewardRes[0].lblNumber.text = MUtils.FormatNumber(battleNormalSetVo.PlayerExp);
            }
            // Of the three resource slots, only index 1 can end up visible; slots 0 and 2 get
            // their text but are hidden.
            rewardRes[0].gameObject.SetActive(false);

            // player_exp
            if (battleNormalSetVo.PlayerExp != 0)
            {
                rewardRes[1].lblNumber.text = MUtils.FormatNumber(battleNormalSetVo.PlayerExp);
            }
            rewardRes[1].gameObject.SetActive(battleNormalSetVo.PlayerExp != 0);

            // hero_exp
            if (battleNormalSetVo.material != 0)
            {
                rewardRes[2].lblNumber.text = MUtils.FormatNumber(battleNormalSetVo.material);
            }
            rewardRes[2].gameObject.SetActive(false);

            // 掉落物品
            BattleSpoilsTemplateVO battleSpoilsTemplateVo = BattleSpoilsTemplateVODataCenter.GetTemplateVO(int.Parse(battleNormalSetVo.spoils));
            rewardIcon.gameObject.SetActive(false);
            if (battleSpoilsTemplateVo != null)
            {
                CommonItemInfoBundle commonItemInfoBundle =  MaterialOriginPanel.GetCommonItemInfo(battleSpoilsTemplateVo.item1Type, battleSpoilsTemplateVo.item1ID, false);
                commonItemInfoBundle.ownCount = battleSpoilsTemplateVo.item1Count;
                rewardIcon.SetInfoWithJudge(commonItemInfoBundle, true);
                rewardIcon.gameObject.SetActive(true);
            }

            // "首次通过"
            readyGet.SetActive(false);
            if (waveInfo != null)
            {
                // The marker shows when the wave has a nonzero star count, and stays hidden when
                // no wave info is found.
                readyGet.SetActive(waveInfo.star != 0);
            }
        }
    }

    protected override void _OnResume() { }
    protected override void _OnPause() { }
    protected override void OnFinished() { }
    public override void ClearLogicRef() { }

    /// <summary>
    /// 上阵列表点击
    /// </summary>
    /// <param name="item">Item.</param>
    public void OnFormationUpClicked(UIChooseHeroItem item)
    {
        // 上阵列表点击
        if (item == null) return;
        long id = item.itemInfo.heroKey;
        // Empty and locked slots carry a key that is not in the lineup, so clicking them does
        // nothing.
        if (!tempFormation.Contains(id))
            return;

        tempFormation.Remove(id);
        UpdateData();
    }

    /// <summary>
    /// 下阵列表点击
    /// </summary>
    /// <param name="item">Item.</param>
    public void OnFormationDownClicked(UIChooseHeroItem item)
    {
        // 下阵列表点击
        if (item == null) return;
        long id = item.itemInfo.heroKey;

        // 如果点击的是出战中的角色，则执行下阵功能
        if (tempFormation.Contains(id))
        {
            // A hero already in the lineup is toggled off through the same path as an upper-grid
            // click.
            this.OnFormationUpClicked(item);
            return;
        }

        // 检查上阵数量是否达到上限
        if (tempFormation.Count >= limitNum)
        {
            // The cap is the limitNum from the last UpdateData.
            UIPopTipsManager.PopText(StormLocalization.Get("Auto_battleTeamFull_tips"));
            return;
        }

        // 上阵
        tempFormation.Add(id);
        UpdateData();
    }

    /// <summary>
    /// 保存阵容并关闭界面
    /// </summary>
    public void OnSaveFormation()
    {

        // An empty lineup cannot be saved; the panel stays open and shows a tip.
        if (tempFormation.Count == 0)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Auto_battleTeam_tips"));
            return;
        }

        // 保存下阵容, 并且应用
        CommonFormation.SaveFormation(funcitonTag, tempFormation.ToArray(), false);

        // The callback runs at most once per open because it is cleared after use.
        if (callBack != null)
        {
            callBack();
            callBack = null;
        }

        // 挂机阵容需要刷新界面
        switch (funcitonTag)
        {
            case "HangUpDataCenter":
                // Only the hang-up lineup refreshes the level panel, through its static instance.
                UIFbLevelPanel.instance.RefreshData();
                break;
            default:
                break;
        }

        this.CloseClick();
    }

    /// <summary>
    /// With a close animation set, the base class's ClosePanel is invoked once the clip ends.
    /// </summary>
    public override void CloseClick()
    {
        // Any pending ClosePanel is cancelled first, so repeated clicks schedule one close, which
        // fires after the clip length in seconds.
        if (uiAnimation != null && closeAnimClip != null)
        {
            CancelInvoke("ClosePanel");
            uiAnimation.Play(closeAnimClip.name);
            Invoke("ClosePanel", closeAnimClip.length);
        }
        else
        {
            base.CloseClick();
        }
    }
}
