/*
 * Shows one special-difficulty wave of a chapter, either elite or nightmare, and launches fights
 * and sweeps for it. _OnOpen first loads the static wave template through SetInfo, which fills the
 * name, the stamina cost and both reward views. It then subscribes to level, stamina and player
 * data, so UpdatewaveStateInfo and ShowJingLi redraw the counts and buttons whenever that data
 * changes; _OnClose removes the same three callbacks. battleNormalSetVO and waveStateData are
 * shared by every handler, and the button handlers return early when either is null. saoDangTimes,
 * computed in ShowJingLi, is the count the multi-sweep button sends.
 */
using UnityEngine;

public class FbSpecialWaveDetailPanel : UIPanelCtrlBase
{
    public GameObject btnSaoDangTimes;
    public GameObject btnSaoDangManyTimes;
    public UILabel lblBtnSaoDangTimes;
    public UILabel lblName;
    /// <summary>
    /// 消耗体力
    /// </summary>
    public UILabel lblResumeTili;
    /// <summary>
    /// 重置按钮
    /// </summary>
    public GameObject resetBtn;
    public UILabel lblJYAlreadyFightTimes;
    public AwardGridCtrl awardGrid;
    public UIIconCtrl[] awardCtrlArray = new UIIconCtrl[3];
    public UIScrollView awardScrollView;
    public GameObject jyChallengeBtn;
    // 难度星星
    public HeroStarQualityCtrl waveStarsCtrl;

    public GameObject goResume;
    public GameObject goNightmarePrompt;
    /// <summary>
    /// Progress record for this wave (attempts used and stars), refreshed from
    /// BattleFieldDataCenter by ShowJingLi and UpdatewaveStateInfo; it is null when no record
    /// exists, and that blocks both fights and sweeps.
    /// </summary>
    private WaveInfo waveStateData;
    /// <summary>
    /// Level template found from the wave ID divided by 100; it is read only to build the displayed
    /// name.
    /// </summary>
    private BattleLevelInfoVO battleLevelInfoVO;
    /// <summary>
    /// Static template for the wave chosen in SetInfo; every handler reads it, so SetInfo has to
    /// run before the data callbacks registered in _OnOpen.
    /// </summary>
    private BattleNormalSetVO battleNormalSetVO;
    /// <summary>
    /// Spoil templates parsed from the template's comma-separated spoils field; the list is reused
    /// and cleared on each SetBattleNormalSetInfo.
    /// </summary>
    private System.Collections.Generic.List<BattleSpoilsTemplateVO> battleSpoilsDataList;
    private int curlevelID = 0;
    private int curwaveID = 0;
    /// <summary>
    /// Sweep count sent by the multi-sweep button; it is 0 until ShowJingLi computes it.
    /// </summary>
    private int saoDangTimes = 0;
    protected override void _OnOpen(params object[] obj)
    {
        // Arguments are read in this order: a bool, the level ID, then the wave ID, and each cast
        // throws if the type differs. The template has to load before the RequestData calls below,
        // because their callbacks read battleNormalSetVO.
        SetInfo((bool)obj[0], (int)obj[1], (int)obj[2]);
        DynamicDataCenter.RequestData(EmDataType.BATTLE_FIELD_LEVEL_INFO, UpdatewaveStateInfo, true);
        DynamicDataCenter.RequestData(EmDataType.PLAYER_STRENGTH_ENERY, ShowJingLi, true);
        // The same handler is registered for a second data type, so the attempt counter also
        // refreshes when player info changes.
        DynamicDataCenter.RequestData(EmDataType.PLAYERINFO,UpdatewaveStateInfo,true);
    }
    protected override void _OnClose()
    {
        // Each removal matches one registration made in _OnOpen, with the same data type and
        // handler.
        DynamicDataCenter.RemoveCallBack(EmDataType.BATTLE_FIELD_LEVEL_INFO, UpdatewaveStateInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYER_STRENGTH_ENERY, ShowJingLi);
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, UpdatewaveStateInfo);
    }
    /// <summary>
    /// 设置星星显示
    /// </summary>
    public void SetWaveStar(int stars, int grade = 1)
    {
        // Does nothing when no star control is assigned.
        if (waveStarsCtrl != null)
        {
            waveStarsCtrl.SetStar(stars);
        }
    }

    private int Min(int[] arr)
    {
        if (arr != null && arr.Length > 0)
        {
            int temparr = arr[0];
            for (int i = 1; i < arr.Length; i++)
            {
                if (temparr > arr[i])
                {
                    temparr = arr[i];
                }
            }
            return temparr;
        }
        return 0;
    }

    /// <summary>
    /// 显示五星精力
    /// </summary>
    public void ShowJingLi(params object[] paras)
    {
        // Reset first, so the label shows 0 when there is no template or no wave record.
        saoDangTimes = 0;
        if (battleNormalSetVO == null)
        {
            return;
        }
        waveStateData = BattleFieldDataCenter.GetSpecialBattleWaveInfoByID(battleNormalSetVO.waveID);
        if (waveStateData != null)
        {
            // Remaining attempts equal rePlayTimes minus the attempts used, e.g. 5 − 2 = 3.
            saoDangTimes = battleNormalSetVO.rePlayTimes - waveStateData.num;
            //根据体力来减少扫荡次数
            int fightTimes = RoleDataCenter.strengthEnergyInfo.physical / battleNormalSetVO.powerCast;
            // The count is capped by how many runs the current stamina pays for, using integer
            // division. With stamina 25 and cost 6 that is 4, so 3 remaining attempts stay 3 and 5
            // drop to 4. When stamina covers no run at all, the count becomes 1, not 0.
            if (saoDangTimes > fightTimes)
            {
                saoDangTimes = fightTimes > 0 ? fightTimes : 1;
            }
        }
        // Fills the localized format string with the computed count.
        lblBtnSaoDangTimes.text = string.Format(StormLocalization.Get("Fb_SaoDangTimes"), saoDangTimes);
    }
    /// <summary>
    /// 更新章节信息
    /// </summary>
    private void UpdatewaveStateInfo(params object[] objs)
    {
        //是困难怪还是精英怪
        bool isElite = EnumCollection.IsElite(battleNormalSetVO);
        // Elite waves have a limited attempt count, a reset option and sweep buttons. The else
        // branch treats every other wave as nightmare: it reads a different record and hides the
        // counter and both sweep buttons.
        if (isElite)
        {
            waveStateData = BattleFieldDataCenter.GetSpecialBattleWaveInfoByID(battleNormalSetVO.waveID);
            // Both values stay 0 without a wave record, so the counter reads 0/0 and the reset
            // button shows in place of the fight and sweep buttons.
            int attemptsLeft = 0;
            int freeCount = 0;
            if (waveStateData != null)
            {
                // The attempts left (rePlayTimes minus num), using the same formula as ShowJingLi.
                // It stays 0 when there is no wave info.
                attemptsLeft = battleNormalSetVO.rePlayTimes - waveStateData.num;
                // The denominator is the configured total, e.g. 3/5 after two attempts.
                freeCount = battleNormalSetVO.rePlayTimes;
            }
            lblJYAlreadyFightTimes.gameObject.SetActive(true);
            lblJYAlreadyFightTimes.text = string.Format("{0}/{1}", attemptsLeft, freeCount);
            // The reset button and the fight/sweep buttons are exclusive; they switch over when
            // attemptsLeft reaches 0.
            resetBtn.gameObject.SetActive(attemptsLeft <= 0);
            jyChallengeBtn.gameObject.SetActive(attemptsLeft > 0);
            btnSaoDangTimes.gameObject.SetActive(attemptsLeft > 0);
            btnSaoDangManyTimes.gameObject.SetActive(attemptsLeft > 0);
            // Recomputes the sweep count, because waveStateData was just refreshed.
            ShowJingLi();
        }
        else
        {
            // Nightmare waves read their own record, which is used only for the star display.
            waveStateData = BattleFieldDataCenter.GetNightmareBattleWaveInfoByID(battleNormalSetVO.waveID);
            lblJYAlreadyFightTimes.gameObject.SetActive(false);
            resetBtn.gameObject.SetActive(false); //噩梦难度不显示重置按钮
            jyChallengeBtn.gameObject.SetActive(true);
            btnSaoDangTimes.gameObject.SetActive(false);
            btnSaoDangManyTimes.gameObject.SetActive(false);
        }
        // Shows zero stars when there is no record.
        SetWaveStar(waveStateData == null ? 0 : waveStateData.star);
    }

    private void SetInfo(bool ispvp, int levelID, int waveID)
    {
        // The IDs are kept for the reset panel opened in OnJYResetBtnClicked; the template is
        // looked up by wave ID alone.
        curlevelID = levelID;
        curwaveID = waveID;
        SetBattleNormalSetInfo(StaticDataCenter.GetBattleNormalTemplate(waveID));
    }

    private void SetBattleNormalSetInfo(BattleNormalSetVO battleNormalSet)
    {
        battleNormalSetVO = battleNormalSet;
        // The list is created once and cleared here, so a new wave replaces the previous spoils
        // instead of adding to them.
        if (battleSpoilsDataList == null)
        {
            battleSpoilsDataList = new System.Collections.Generic.List<BattleSpoilsTemplateVO>();
        }
        battleSpoilsDataList.Clear();
        // Empty entries are dropped, e.g. "12,,15" yields 12 and 15.
        string[] spoils = battleNormalSetVO.spoils.Split(new char[]{ ','}, System.StringSplitOptions.RemoveEmptyEntries);
        if (spoils == null && spoils.Length == 0)
        {
            return;
        }
        foreach (string str in spoils)
        {
            // int.Parse throws on any entry that is not a number.
            int id = int.Parse(str);
            BattleSpoilsTemplateVO vo = StaticDataCenter.GetBattleSpoilsTemplate(id);
            // IDs that have no spoil template are skipped without notice.
            if (vo != null)
            {
                battleSpoilsDataList.Add(vo);
            }
        }
        // Integer division maps the wave to its level, e.g. wave 10305 belongs to level 103.
        battleLevelInfoVO = StaticDataCenter.GetBattleLevelInfoTemplate(battleNormalSetVO.waveID / 100);
        // The name is the localized level name, a dot, then the localized wave name.
        lblName.text = StormLocalization.Get(battleLevelInfoVO.levelInfoName) + "." + StormLocalization.Get(battleNormalSet.levelInfoName);
        // The stamina-cost row shows only for elite waves, and the nightmare hint shows for every
        // other wave.
        goResume.SetActive(EnumCollection.IsElite(battleNormalSetVO));
        goNightmarePrompt.SetActive(!EnumCollection.IsElite(battleNormalSetVO));
        ShowAwardCtrlArray(battleNormalSet);

        lblResumeTili.text = battleNormalSet.powerCast.ToString();
        System.Collections.Generic.List<RewardData> awardList = new System.Collections.Generic.List<RewardData>();
        if (battleSpoilsDataList == null)
        {
            return;
        }
        // Item counts are shown only for nightmare waves; elite drops are listed with a count of
        // 0.
        bool isNightMare = EnumCollection.IsNightmare(battleNormalSetVO);
        // Each spoil template has ten fixed item slots. A slot with type 0 is empty, and an item
        // already listed with the same type and ID is skipped, so a drop shared by several spoils
        // appears once, with the first spoil's count.
        for (int i = 0; i < battleSpoilsDataList.Count; i++)
        {
            BattleSpoilsTemplateVO vo = battleSpoilsDataList[i];
            if (vo.item1Type != 0 && !IsItemExist(awardList, vo.item1Type, vo.item1ID))
            {
                RewardData rewardData = new RewardData();
                rewardData.rewardKind = vo.item1Type;
                rewardData.rewardId = vo.item1ID;
                rewardData.rewardCount = isNightMare ? vo.item1Count : 0;
                awardList.Add(rewardData);
            }
            if (vo.item2Type != 0 && !IsItemExist(awardList, vo.item2Type, vo.item2ID))
            {
                RewardData rewardData = new RewardData();
                rewardData.rewardKind = vo.item2Type;
                rewardData.rewardId = vo.item2ID;
                rewardData.rewardCount = isNightMare ? vo.item2Count : 0;
                awardList.Add(rewardData);
            }
            if (vo.item3Type != 0 && !IsItemExist(awardList, vo.item3Type, vo.item3ID))
            {
                RewardData rewardData = new RewardData();
                rewardData.rewardKind = vo.item3Type;
                rewardData.rewardId = vo.item3ID;
                rewardData.rewardCount = isNightMare ? vo.item3Count : 0;
                awardList.Add(rewardData);
            }
            if (vo.item4Type != 0 && !IsItemExist(awardList, vo.item4Type, vo.item4ID))
            {
                RewardData rewardData = new RewardData();
                rewardData.rewardKind = vo.item4Type;
                rewardData.rewardId = vo.item4ID;
                rewardData.rewardCount = isNightMare ? vo.item4Count : 0;
                awardList.Add(rewardData);
            }
            if (vo.item5Type != 0 && !IsItemExist(awardList, vo.item5Type, vo.item5ID))
            {
                RewardData rewardData = new RewardData();
                rewardData.rewardKind = vo.item5Type;
                rewardData.rewardId = vo.item5ID;
                rewardData.rewardCount = isNightMare ? vo.item5Count : 0;
                awardList.Add(rewardData);
            }
            if (vo.item6Type != 0 && !IsItemExist(awardList, vo.item6Type, vo.item6ID))
            {
                RewardData rewardData = new RewardData();
                rewardData.rewardKind = vo.item6Type;
                rewardData.rewardId = vo.item6ID;
                rewardData.rewardCount = isNightMare ? vo.item6Count : 0;
                awardList.Add(rewardData);
            }
            if (vo.item7Type != 0 && !IsItemExist(awardList, vo.item7Type, vo.item7ID))
            {
                RewardData rewardData = new RewardData();
                rewardData.rewardKind = vo.item7Type;
                rewardData.rewardId = vo.item7ID;
                rewardData.rewardCount = isNightMare ? vo.item7Count : 0;
                awardList.Add(rewardData);
            }
            if (vo.item8Type != 0 && !IsItemExist(awardList, vo.item8Type, vo.item8ID))
            {
                RewardData rewardData = new RewardData();
                rewardData.rewardKind = vo.item8Type;
                rewardData.rewardId = vo.item8ID;
                rewardData.rewardCount = isNightMare ? vo.item8Count : 0;
                awardList.Add(rewardData);
            }
            if (vo.item9Type != 0 && !IsItemExist(awardList, vo.item9Type, vo.item9ID))
            {
                RewardData rewardData = new RewardData();
                rewardData.rewardKind = vo.item9Type;
                rewardData.rewardId = vo.item9ID;
                rewardData.rewardCount = isNightMare ? vo.item9Count : 0;
                awardList.Add(rewardData);
            }
            if (vo.item10Type != 0 && !IsItemExist(awardList, vo.item10Type, vo.item10ID))
            {
                RewardData rewardData = new RewardData();
                rewardData.rewardKind = vo.item10Type;
                rewardData.rewardId = vo.item10ID;
                rewardData.rewardCount = isNightMare ? vo.item10Count : 0;
                awardList.Add(rewardData);
            }
        }
        // Hands the merged list to the grid, then scrolls back to the start.
        awardGrid.ShowAwards(awardList, false, false);
        awardScrollView.ResetPosition();
    }

    /// <summary>
    /// Fills the three fixed reward icons with the wave's base rewards, in this order: silver from
    /// money, experience as player level times stamina cost, then material times player level. Zero
    /// values are left out, so with money 0, level 30 and cost 6 the first icon shows 180
    /// experience.
    /// </summary>
    public void ShowAwardCtrlArray(BattleNormalSetVO battleNormalSet)
    {

        bool[] ctrlFlagArry = new bool[3] { false, false, false };
        System.Collections.Generic.List<RewardData> rewardList = new System.Collections.Generic.List<RewardData>();
        RewardData rewardData = null;
        if (battleNormalSet.money != 0)
        {
            rewardData = new RewardData();
            rewardData.rewardKind = (int)EItemType.Silver;//铜币
            rewardData.rewardCount = battleNormalSet.money;
            rewardList.Add(rewardData);
        }
        int playerLv = RoleDataCenter.roleInfoData.roleInfoBean.lv;
        // The product is zero when either the level or the cost is zero.
        if (playerLv * battleNormalSet.powerCast != 0)
        {
            rewardData = new RewardData();
            rewardData.rewardKind = 4;//经验
            rewardData.rewardCount = playerLv * battleNormalSet.powerCast;
            rewardList.Add(rewardData);
        }
        if (battleNormalSet.material != 0)
        {
            rewardData = new RewardData();
            rewardData.rewardKind = 3;//远征勋章
            rewardData.rewardCount = battleNormalSet.material * playerLv;
            rewardList.Add(rewardData);
        }
        // At most three rewards are shown; the loop stops at whichever runs out first, the rewards
        // or the icons.
        for (int i = 0; i < rewardList.Count && i < awardCtrlArray.Length; i++)
        {
            RewardData data = rewardList[i];
            awardCtrlArray[i].gameObject.SetActive(true);
            awardCtrlArray[i].SetInfo(data.rewardId, data.rewardKind, data.rewardCount);
            ctrlFlagArry[i] = true;
        }
        // A second pass hides the icons left unfilled, e.g. with two rewards the third icon is
        // switched off.
        for (int i = 0; i < ctrlFlagArry.Length; i++)
        {
            awardCtrlArray[i].gameObject.SetActive(ctrlFlagArry[i]);
        }
    }
    /// <summary>
    /// Linear search for an entry with the same kind and ID; a null list counts as empty.
    /// </summary>
    public bool IsItemExist(System.Collections.Generic.List<RewardData> rewardLst, int itemType, int itemID)
    {
        if (rewardLst == null)
        {
            return false;
        }
        foreach (RewardData d in rewardLst)
        {
            if (d.rewardKind == itemType && d.rewardId == itemID)
            {
                return true;
            }
        }
        return false;
    }

    public void OnBtnSaoDangClicked()
    {
        // A single sweep always asks for one run.
        SaoDange(1, false);
    }

    public void OnBtnSaoDang5TimesClicked()
    {
        // Sends the count computed by ShowJingLi. That count can be 1 even when stamina is short,
        // in which case SaoDange's stamina check opens the purchase panel instead.
        SaoDange(saoDangTimes, true);
    }

    /// <summary>
    /// 扫荡，一次或者saoDangTimes次
    /// </summary>
    /// <param name="times"></param>
    private void SaoDange(int times, bool isManyTimes)
    {
        // The checks run in this order, and the first that fails shows its message and stops:
        // feature unlocked, VIP privilege for multi-sweep, wave record and template present, at
        // least one star, three stars, stamina for all runs, then remaining attempts.
        if (!RoleDataCenter.IsFunctionOpenedAndShowTips((int)EmFunctionID.SweepInstance))
        {
            return;
        }
        //五星扫荡检查
        if (isManyTimes)
        {
            VipPrivilegeTemplateVO vo = RoleDataCenter.GetVipPrivilegeTemplateVo();
            // The multi-sweep privilege counts as granted only when vip5Sao equals 1.
            if (vo.vip5Sao != 1)
            {
                UIPopTipsManager.PopText(StormLocalization.Get("FB_SD5_OPEN"));
                return;
            }
        }
        if (waveStateData == null)
        {
            return;
        }
        if (battleNormalSetVO == null)
        {
            return;
        }
        if (waveStateData.star == 0)
        {
            MUtils.ShowNotice(StormLocalization.Get("Fb_Wave_Please_Pass_Level"), gameObject);
            return;
        }
        //有星星才能扫荡，3星才可以扫荡
        if (waveStateData.star < 3)
        {
            MUtils.ShowNotice(StormLocalization.Get("Fb_Wave_3Star_Can_SaoDang"), gameObject);
            return;
        }
        //检查体力
        if (battleNormalSetVO.powerCast * times > RoleDataCenter.strengthEnergyInfo.physical)
        {
            // Stamina has to cover every run, e.g. cost 6 for 4 runs needs 24; otherwise the
            // stamina purchase panel opens with argument 5.
            UIPanelManagerLocal.instance.OpenPanel("City/StrengthEnergyBuyPanel", 5);
            return;
        }
        //检查次数是否够,精英怪配置了扫荡次数，则不用考虑vip提升的次数
        bool canFight = false;
        // Elite waves need at least one attempt left. For a wave that is neither elite nor
        // nightmare, canFight stays false and the sweep is refused.
        if (EnumCollection.IsElite(battleNormalSetVO))
        {
            //普通难度，剧情难度
            canFight = battleNormalSetVO.rePlayTimes > waveStateData.num;
        }
        else if (EnumCollection.IsNightmare(battleNormalSetVO))
        {
            //噩梦
            canFight = (StaticDataCenter.GetConstVO().hardBattle + RoleDataCenter.roleInfoData.roleWarBean.hardWaveBuyTimes) < RoleDataCenter.roleInfoData.roleWarBean.hardWaveUseTimes;
        }
        if (!canFight)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Fb_Wave_FightTimes_NotEnough"));
            return;
        }

        // Multi-sweep sends the run count, while a single sweep uses the start message with a
        // count of 1; both pass 1 as the first argument, where OnBtnFightClicked passes 0.
        if (isManyTimes)
        {
            WarCGMessage.CG_War_Sweeps(1, battleNormalSetVO.waveID, times, true);
        }
        else
        {
            WarCGMessage.CG_War_Start(1, battleNormalSetVO.waveID, 1, true);
        }
        // The flag on the result panel type is set after the request is sent.
        FbSaoDangResultpanel.isOpened = true;
    }
    public void OnBtnFightClicked()
    {
        if (waveStateData == null)
        {
            return;
        }
        if (battleNormalSetVO == null)
        {
            return;
        }
        BattlePvPCheckTemplateVO battlePvpTemplateVO = BattlePvPCheckTemplateVODataCenter.GetTemplateVO(battleNormalSetVO.waveID, false);
        // When the wave has a challenge template and the record's isPvp is not 1, the challenge
        // panel opens with that template instead of a fight.
        if (battlePvpTemplateVO != null && waveStateData.isPvp != 1)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/FbChallengeUIpanel", battlePvpTemplateVO);
        }
        else
        {
            // Only elite waves check stamina and remaining attempts here; other waves start
            // without either check.
            if (EnumCollection.IsElite(battleNormalSetVO))
            {
                //检查体力
                if (battleNormalSetVO.powerCast > RoleDataCenter.strengthEnergyInfo.physical)
                {
                    UIPanelManagerLocal.instance.OpenPanel("City/StrengthEnergyBuyPanel", 5);
                    return;
                }
                //检查次数是否够
                bool canFight = battleNormalSetVO.rePlayTimes > waveStateData.num;
                if (!canFight)
                {
                    UIPopTipsManager.PopText(StormLocalization.Get("Fb_Wave_FightTimes_NotEnough"));
                    return;
                }
            }
            // Starts a normal fight, with 0 as the first argument.
            WarCGMessage.CG_War_Start(0, battleNormalSetVO.waveID, 1, true);
        }
    }
    /// <summary>
    /// 剧情模式关卡重置按钮
    /// </summary>
    public void OnJYResetBtnClicked()
    {
        // Passes the level and wave IDs stored by SetInfo, plus 1.
        UIPanelManagerLocal.instance.OpenPanel("City/FbResetUIPanel", curlevelID, curwaveID, 1);
    }

    public void OnBuZhengBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/ArenaLineUpPanel");
    }
}
