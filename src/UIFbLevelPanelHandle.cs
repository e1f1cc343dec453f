/*
 * Three handlers share the state in FbLevelDifficulyBaseHandler and drive the chapter panel for
 * normal, elite and nightmare difficulty. Init copies the panel's labels and buttons and has to
 * run before SetMap, which uses them. SetMap opens a chapter on the shared FbLevelMap and updates
 * labels, award box and arrow buttons. OnOpenAnimationFinished then enables guide points and plays
 * one-time open effects or arrow effects. Next and previous clicks run BeforeChangeMap, then
 * SetMap with chapterID plus or minus one, then ShowLeftRightMap. Elite and nightmare take a
 * chapter ID directly, while normal takes a combined level ID.
 */
using UnityEngine;


public class FbLevelDifficultyEliteHandle : FbLevelDifficulyBaseHandler
{
    public FbLevelDifficultyEliteHandle()
        : base()
    {
    }

    //功能：初始化
    //uiFbLevelPanel:UIFbLevelPanel
    //return:void
    public void Init(UIFbLevelPanel uiFbLevelPanel)
    {
        // Runs once. Later calls, even with another panel, change nothing.
        if (isInit)
        {
            return;
        }

        this.uiFbLevelPanel = uiFbLevelPanel;

        lblName = uiFbLevelPanel.lblName;

        lblBattleNumber = uiFbLevelPanel.lblBattleNumber;

        btnNextUnit = uiFbLevelPanel.btnNextUnit;

        btnPreUnit = uiFbLevelPanel.btnPreUnit;

        goNightmareAllGet = uiFbLevelPanel.btnNightmareAllGet;

        goNightmareSendHero = uiFbLevelPanel.btnNightmareSendHero;

        //隐藏箭头
        btnPreUnit.gameObject.SetActive(false);

        btnNextUnit.gameObject.SetActive(false);

        //隐藏一键领取和一键派遣按钮
        goNightmareAllGet.SetActive(false);
        goNightmareSendHero.SetActive(false);

        isInit = true;
    }

    //功能：设置地图
    //levelMap:FbLevelMap
    //chapterID:int
    //return:void
    public override void SetMap(FbLevelMap levelMap, int chapterID)
    {
        // Negative chapter IDs are ignored and leave the previous map in place. Zero is accepted.
        if (chapterID < 0)
        {
            return;
        }

        myLevelMap = levelMap;

        this.chapterID = chapterID;

        EliteWaveGiftInfo eliteWaveGiftInfo = BattleFieldDataCenter.GetEliteWaveGiftInfo(chapterID);

        myLevelMap.Open(chapterID, EmFbDifficulty.Elite); //打开该章节

        chapterInfoData = BattleFieldDataCenter.GetBattleChapterTemplateVO(chapterID, true);

        uiFbLevelPanel.chapterInfoData = chapterInfoData;

        goNightmareAllGet.SetActive(false);
        goNightmareSendHero.SetActive(false);

        // The star total and gift list feed the award box. A chapter with no gift info passes a
        // null list.
        uiFbLevelPanel.SetAwardBoxStarNumber(BattleFieldDataCenter.GetEliteStarTotalNumberByChapterID(chapterID));

        uiFbLevelPanel.SetAwardBoxGift(eliteWaveGiftInfo == null ? null : eliteWaveGiftInfo.giftInfoList);

        uiFbLevelPanel.ShowLevelAwardBoxItemEffect(true);

        lblBattleNumber.text = string.Format(StormLocalization.Get("chapterNumber{0}"), UIFbLevelPanel.GetChapterNumber(chapterID));

        lblName.text = StormLocalization.Get(chapterInfoData.chapterInfoName);

        // Runs last because it reads the chapterID just stored.
        SetNextPrevBtn();
    }

    //功能：UIPanelManager中OpenAnimationFinished调用此函数，打开界面动画播放完毕
    //return:void
    public override void OnOpenAnimationFinished()
    {
        // Depends on SetMap having set myLevelMap.
        FbLevelMark levelMark = myLevelMap.myLevelMark;

        //激活挂载点上的按钮碰撞器
        levelMark.EnableGuideMountPoints(true);

        lblBattleNumber.text = string.Format(StormLocalization.Get("chapterNumber{0}"), UIFbLevelPanel.GetChapterNumber(chapterID));
        lblName.text = StormLocalization.Get(chapterInfoData.chapterInfoName);

        chapterInfoData = BattleFieldDataCenter.GetBattleChapterTemplateVO(chapterID, false);

        if (RoleDataCenter.isNewSpecialWaveOpened)
        {
            // The loop index comes from the hundreds digit of maxWaveEssence. For 1203, 12 % 10 =
            // 2, so index 1 is used. For 1005, 10 % 10 = 0, so the last item is used. A digit
            // above itemMarks.Length would index past the array.
            int loopID = RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence / 100 % 10;

            if (loopID > 0)
            {
                loopID--;
            }
            else
            {
                loopID = levelMark.itemMarks.Length - 1;
            }

            FbLevelItemMark itemMark = levelMark.itemMarks[loopID];

            if (itemMark != null)
            {
                myLevelMap.OpenLevelStart(itemMark.itemID - 1);
            }
            // Clearing both flags makes the open effect play once. It also stops the normal
            // handler from showing the new-elite notice.
            RoleDataCenter.isNewSpecialWaveOpened = false;
            RoleDataCenter.isNewSpecialWaveOpenedNoticePlay = false;
        }
        else
        {
            // Arrows play on every item whose template wave equals curShowArrowWaveID. Items
            // without a node or template are skipped.
            foreach (FbLevelItemMark levelItemMark in levelMark.itemMarks)
            {
                // battleNormalSetVO is null-checked, as in the nightmare loop, because a missing
                // template leaves it null.
                if (levelItemMark.item != null && levelItemMark.battleNormalSetVO != null && levelItemMark.battleNormalSetVO.waveID == UIFbLevelPanel.curShowArrowWaveID)
                {
                    UIFbLevelPanel.PlayArrowEffect(levelItemMark.item.gameObject);
                }
            }
        }
        uiFbLevelPanel.ShowLevelAwardBoxItemEffect(true);

        // Hidden for elite. The nightmare handler shows it.
        uiFbLevelPanel.emHelpBtnObj.gameObject.SetActive(false);
    }

    //功能：设置箭头按钮状态
    //return:void
    public override void SetNextPrevBtn()
    {
        // Previous shows only past chapter 1. Next shows below maxChapterID, and beyond that it
        // hides only on the configured maxChapterNum. For example, with maxChapterID 5 and
        // maxChapterNum 20, chapter 5 shows Next and chapter 20 hides it.
        btnPreUnit.gameObject.SetActive(chapterID > 1);

        if (chapterID < UIFbLevelPanel.maxChapterID)
        {
            btnNextUnit.gameObject.SetActive(true);
        }
        else if (chapterID == StaticDataCenter.GetConstVO().maxChapterNum)
        {
            btnNextUnit.gameObject.SetActive(false);
        }
        else
        {
            btnNextUnit.gameObject.SetActive(true);
        }
    }

    //功能：下一页按钮
    //return:void
    public override void OnNextBtnClicked()
    {
        // The only range check on the new ID is SetMap rejecting negatives, so the visibility set
        // by SetNextPrevBtn is what keeps the chapter in range.
        uiFbLevelPanel.BeforeChangeMap(false);
        SetMap(myLevelMap, chapterID + 1);
        uiFbLevelPanel.ShowLeftRightMap();
    }

    //功能：前一页按钮
    //return:void
    public override void OnPrevBtnClicked()
    {
        uiFbLevelPanel.BeforeChangeMap(false);
        SetMap(myLevelMap, chapterID - 1);
        uiFbLevelPanel.ShowLeftRightMap();
    }

    //功能：显示下一章开启提示
    //return:void
    public override void ShowNextChapterTip()
    {
        // Both templates must exist, because neither is null-checked. The second format argument
        // is the elite open wave minus levelID * 100; for example, open wave 1205 with levelID 12
        // gives 5.
        BattleNormalSetVO waveVO = BattleNormalSetVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleWarBean.maxWave);
        BattleLevelInfoVO levelVO = BattleLevelInfoVODataCenter.GetTemplateVO(waveVO.levelID);
        //通过普通副本{0}，可以挑战下一章！
        string tips = string.Format(StormLocalization.Get("FB_Wave_PassNormalCanFight"), StormLocalization.Get(levelVO.levelInfoName), BattleFieldDataCenter.GetEliteWaveOpenWave(waveVO.levelID) - waveVO.levelID * 100);
        UIPopTipsManager.PopText(tips);
    }
}

public class FbLevelDifficultyNightmareHandle : FbLevelDifficulyBaseHandler
{
    public FbLevelDifficultyNightmareHandle()
        : base()
    {

    }

    //功能：初始化
    //uiFbLevelPanel:UIFbLevelPanel
    //return:void
    public void Init(UIFbLevelPanel uiFbLevelPanel)
    {
        // Runs once, like the elite Init.
        if (isInit)
        {
            return;
        }

        this.uiFbLevelPanel = uiFbLevelPanel;

        lblName = uiFbLevelPanel.lblName;

        lblBattleNumber = uiFbLevelPanel.lblBattleNumber;

        btnNextUnit = uiFbLevelPanel.btnNextUnit;

        btnPreUnit = uiFbLevelPanel.btnPreUnit;

        goNightmareAllGet = uiFbLevelPanel.btnNightmareAllGet;

        goNightmareSendHero = uiFbLevelPanel.btnNightmareSendHero;

        btnPreUnit.gameObject.SetActive(false);

        btnNextUnit.gameObject.SetActive(false);

        goNightmareAllGet.SetActive(false);

        goNightmareSendHero.SetActive(false);

        isInit = true;
    }

    //功能：设置地图
    //levelMap:FbLevelMap
    //chapterID:int
    //return:void
    public override void SetMap(FbLevelMap levelMap, int chapterID)
    {
        if (chapterID < 0)
        {
            return;
        }
        myLevelMap = levelMap;   
        this.chapterID = chapterID;

        // Only the nightmare handler shows these two buttons. The others hide them in SetMap.
        goNightmareAllGet.SetActive(true);
        goNightmareSendHero.SetActive(true);

        // Nightmare gift info uses the same EliteWaveGiftInfo type, and a missing entry passes
        // null to the award box.
        EliteWaveGiftInfo eliteWaveGiftInfo = BattleFieldDataCenter.GetNightmareWaveGiftInfo(chapterID);

        myLevelMap.Open(chapterID, EmFbDifficulty.Nightmare); //打开该章节

        chapterInfoData = BattleFieldDataCenter.GetBattleChapterTemplateVO(chapterID, false);

        uiFbLevelPanel.chapterInfoData = chapterInfoData;

        lblBattleNumber.text = string.Format(StormLocalization.Get("chapterNumber{0}"), UIFbLevelPanel.GetChapterNumber(chapterID));
        lblName.text = StormLocalization.Get(chapterInfoData.chapterInfoName);

        uiFbLevelPanel.SetAwardBoxStarNumber(BattleFieldDataCenter.GetNightmareStarTotalNumberByChapterID(chapterID));

        uiFbLevelPanel.SetAwardBoxGift(eliteWaveGiftInfo == null ? null : eliteWaveGiftInfo.giftInfoList);

        uiFbLevelPanel.ShowLevelAwardBoxItemEffect(true);

        SetNextPrevBtn();
    }

    //功能：UIPanelManager中OpenAnimationFinished调用此函数，打开界面动画播放完毕
    //return:void
    public override void OnOpenAnimationFinished()
    {
        FbLevelMark levelMark = myLevelMap.myLevelMark;

        //激活挂载点上的按钮碰撞器
        levelMark.EnableGuideMountPoints(true);

        lblBattleNumber.text = string.Format(StormLocalization.Get("chapterNumber{0}"), UIFbLevelPanel.GetChapterNumber(chapterID));

        chapterInfoData = BattleFieldDataCenter.GetBattleChapterTemplateVO(chapterID, false);

        lblName.text = StormLocalization.Get(chapterInfoData.chapterInfoName);

        if (RoleDataCenter.isNewSpecialWaveOpened)
        {
            // Uses the same index rule as the elite handler, but the digit comes from maxHardWave.
            int loopID = RoleDataCenter.roleInfoData.roleWarBean.maxHardWave / 100 % 10;

            if (loopID > 0)
            {
                loopID -= 1;
            }
            else
            {
                loopID = levelMark.itemMarks.Length - 1;
            }

            FbLevelItemMark itemMark = levelMark.itemMarks[loopID];

            if (itemMark != null)
            {
                myLevelMap.OpenLevelStart(itemMark.itemID - 1);
            }

            // Clearing both flags makes this effect play once, as in the elite handler.
            RoleDataCenter.isNewSpecialWaveOpened = false;
            RoleDataCenter.isNewSpecialWaveOpenedNoticePlay = false;
        }
        else
        {
            foreach (FbLevelItemMark levelItemMark in levelMark.itemMarks)
            {
                if (levelItemMark.item != null && levelItemMark.battleNormalSetVO != null && levelItemMark.battleNormalSetVO.waveID == UIFbLevelPanel.curShowArrowWaveID)
                {
                    UIFbLevelPanel.PlayArrowEffect(levelItemMark.item.gameObject);
                }
            }
        }
        // Nightmare shows the help button and hides the elite fight-times display.
        uiFbLevelPanel.emHelpBtnObj.gameObject.SetActive(true);

        uiFbLevelPanel.ShowLevelAwardBoxItemEffect(true);

        uiFbLevelPanel.ShowEliteAlreadyFightTimes(false);
    }

    //功能：设置箭头按钮状态
    //return:void
    public override void SetNextPrevBtn()
    {
        // Below maxChapterID, Next always shows with no tip. Otherwise the maxWaveEssence template
        // decides. Next stays hidden when there is no hard wave, when this chapter is past the
        // template's chapter, or when the hard wave is in the same chapter. It also stays hidden
        // when the next chapter has no template or the wave has no star yet. The templates fetched
        // here are used without null checks, so they must exist.
        btnPreUnit.gameObject.SetActive(chapterID > 1);

        if (chapterID < UIFbLevelPanel.maxChapterID)
        {
            clickNextBtnShowTips = false;
            UpdateNextBtn(true);
            return;
        }

        BattleNormalSetVO waveVO = BattleNormalSetVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence);

        if (waveVO.hardWaveID <= 0 || waveVO.chapter < chapterID)
        {
            //不可以显示箭头
            UpdateNextBtn(false);
            return;
        }

        BattleNormalSetVO nextWaveVO = BattleNormalSetVODataCenter.GetTemplateVO(waveVO.hardWaveID);

        //章节相同，不需要去下一章节
        if (waveVO.chapter == nextWaveVO.chapter)
        {
            UpdateNextBtn(false);
            return;
        }

        BattleChapterTemplateVO chapterPageInfoVO = BattleFieldDataCenter.GetBattleChapterTemplateVO(waveVO.chapter + 1, false);
        //没有下一章节的数据
        if (chapterPageInfoVO == null)
        {
            UpdateNextBtn(false);
            return;
        }

        WaveInfo waveInfo = BattleFieldDataCenter.GetSpecialBattleWaveInfoByID(waveVO.waveID);
        if (waveInfo == null || waveInfo.star <= 0)
        {
            UpdateNextBtn(false);
            return;
        }

        UpdateNextBtn(true);
        // The tip is armed only when this chapter is exactly maxChapterID.
        clickNextBtnShowTips = UIFbLevelPanel.maxChapterID == chapterID;

        if (!clickNextBtnShowTips)
        {
            return;
        }
        bool isOpen = false;
        // If the maxHardWave template has a hard wave and its wave info exists, the tip names the
        // activeLevel of the next hard wave. Otherwise it uses the generic open text.
        BattleNormalSetVO vo_Max = BattleNormalSetVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleWarBean.maxHardWave);
        if (vo_Max.hardWaveID != 0)
        {
            WaveInfo vo_info = BattleFieldDataCenter.GetSpecialBattleWaveInfoByID(vo_Max.waveID);
            if (vo_info != null)
            {
                isOpen = true;
            }

        }
        if (isOpen)
        {
            waveVO = BattleNormalSetVODataCenter.GetTemplateVO(waveVO.hardWaveID);
            ClickNextBtnShowTips = string.Format(StormLocalization.Get("OpenNextLevel"), waveVO.activeLevel);

        }
        else
            ClickNextBtnShowTips = StormLocalization.Get("canOpenHardLevel");
    }

    /// <summary>
    /// Skips SetActive when the button already has the requested state.
    /// </summary>
    private void UpdateNextBtn(bool isShow)
    {
        if (isShow == btnNextUnit.gameObject.activeSelf)
        {
            return;
        }

        btnNextUnit.gameObject.SetActive(isShow);
    }

    //功能：下一页按钮
    //return:void
    public override void OnNextBtnClicked()
    {
        // Same order as the elite handler: the panel prepares, the map reopens, then the side maps
        // refresh.
        uiFbLevelPanel.BeforeChangeMap(false);
        SetMap(myLevelMap, chapterID + 1);
        uiFbLevelPanel.ShowLeftRightMap();
    }

    //功能：前一页按钮
    //return:void
    public override void OnPrevBtnClicked()
    {
        uiFbLevelPanel.BeforeChangeMap(false);
        SetMap(myLevelMap, chapterID - 1);
        uiFbLevelPanel.ShowLeftRightMap();
    }

    //功能：显示下一章开启提示
    //return:void
    public override void ShowNextChapterTip()
    {
        // Both templates must exist. The tip names the level of the highest elite wave reached.
        BattleNormalSetVO waveVO = BattleNormalSetVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence);
        BattleLevelInfoVO levelVO = BattleLevelInfoVODataCenter.GetTemplateVO(waveVO.levelID);
        string tips = string.Format(StormLocalization.Get("FB_Wave_PassNormalAndNightmareCanFight"), StormLocalization.Get(levelVO.levelInfoName));
        UIPopTipsManager.PopText(tips);
    }
}

public class FbLevelDifficultyNormalHandle : FbLevelDifficulyBaseHandler
{
    public FbLevelDifficultyNormalHandle()
        : base()
    {

    }

    //功能：初始化
    //uiFbLevelPanel:UIFbLevelPanel
    //return:void
    public void Init(UIFbLevelPanel uiFbLevelPanel)
    {
        // Runs once, like the other Init methods.
        if (isInit)
        {
            return;
        }

        this.uiFbLevelPanel = uiFbLevelPanel;

        lblName = uiFbLevelPanel.lblName;

        lblBattleNumber = uiFbLevelPanel.lblBattleNumber;

        btnNextUnit = uiFbLevelPanel.btnNextUnit;

        btnPreUnit = uiFbLevelPanel.btnPreUnit;

        goNightmareAllGet = uiFbLevelPanel.btnNightmareAllGet;

        goNightmareSendHero = uiFbLevelPanel.btnNightmareSendHero;

        btnPreUnit.gameObject.SetActive(false);

        btnNextUnit.gameObject.SetActive(false);

        goNightmareAllGet.SetActive(false);

        goNightmareSendHero.SetActive(false);

        isInit = true;
    }

    //功能：设置地图
    //levelMap:FbLevelMap  level为老版本的章节id，也就是章节id/100为实际章节
    //chapterID:int
    //return:void
    public override void SetMap(FbLevelMap map, int level)
    {
        // The chapter is the level's hundreds part, wrapped by maxChapterID, with 0 mapped to 1.
        // For example, with maxChapterID 20, level 1203 gives 12 and level 2005 gives 1.
        // maxChapterID must be non-zero. The map is opened with the raw level, not the chapter.
        myLevelMap = map;

        chapterID = (level / 100) % UIFbLevelPanel.maxChapterID;

        if (chapterID == 0)
        {
            chapterID = 1;
        }

        goNightmareAllGet.SetActive(false);
        goNightmareSendHero.SetActive(false);

        myLevelMap.Open(level, EmFbDifficulty.Normal); //打开该章节
    }

    //功能：设置箭头按钮状态
    //return:void
    public override void SetNextPrevBtn()
    {
    }

    //功能：UIPanelManager中OpenAnimationFinished调用此函数，打开界面动画播放完毕
    //return:void
    public override void OnOpenAnimationFinished()
    {
        FbLevelMark levelMark = myLevelMap.myLevelMark;

        //激活挂载点上的按钮碰撞器
        levelMark.EnableGuideMountPoints(true);

        //播放箭头动画
        if (!RoleDataCenter.isNewNormalWaveOpened)
        {
            foreach (FbLevelItemMark levelItemMark in levelMark.itemMarks)
            {
                if (levelItemMark.item != null && levelItemMark.waveOrLevelID == UIFbLevelPanel.curShowArrowWaveID / 100)
                {
                    UIFbLevelPanel.PlayArrowEffect(levelItemMark.item.gameObject);
                }
            }
        }

        // A one-time effect: the flag is cleared right after it plays.
        if (RoleDataCenter.isSpecialWaveFunctionOpened)
        {
            myLevelMap.effectOpenLevel.Play();
            RoleDataCenter.isSpecialWaveFunctionOpened = false;
        }

        if (RoleDataCenter.isNewSpecialWaveOpenedNoticePlay)
        {
            // The flag is cleared before the templates are checked, so the notice is not retried
            // even if a template is missing.
            RoleDataCenter.isNewSpecialWaveOpenedNoticePlay = false;

            BattleNormalSetVO battleVO = BattleNormalSetVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence);
            // The level template is keyed by maxWaveEssence / 100, while the wave template uses
            // the full value.
            BattleLevelInfoVO battleLVO = BattleLevelInfoVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence / 100);

            if (battleVO != null && battleLVO != null)
            {
                //新的精英副本开启提示
                UIPopTipsManager.PopText(string.Format(StormLocalization.Get("New_SpecialWave_Opened"), StormLocalization.Get(battleLVO.levelInfoName), StormLocalization.Get(battleVO.levelInfoName)));
            }
        }
    }

    //功能：下一页按钮
    //return:void
    public override void OnNextBtnClicked()
    {
        uiFbLevelPanel.BeforeChangeMap(false);
        // Uses the panel's current map rather than myLevelMap.
        SetMap(uiFbLevelPanel.curLevelMap, chapterID + 1);
        uiFbLevelPanel.ShowLeftRightMap();
    }

    //功能：前一页按钮
    //return:void
    public override void OnPrevBtnClicked()
    {
        uiFbLevelPanel.BeforeChangeMap(false);
        SetMap(uiFbLevelPanel.curLevelMap, chapterID - 1);
        uiFbLevelPanel.ShowLeftRightMap();
    }
}

/// <summary>
/// Supplies the shared UI references and chapter state, with no-op virtual defaults that the
/// difficulty handlers override. RegistBtn can replace the arrow buttons directly.
/// </summary>
public class FbLevelDifficulyBaseHandler
{
    // 下一页按钮
    protected UIButton btnNextUnit;

    // 前一页按钮
    protected UIButton btnPreUnit;

    // 猎魔界（噩梦地关）对应“一键发送猎魔手”按钮
    protected GameObject goNightmareSendHero;

    // 猎魔界（噩梦地关）对应“领取全部宝箱”按钮
    protected GameObject goNightmareAllGet;

    /// <summary>
    /// The nightmare handler sets this pair: the flag says whether clicking Next should show a tip,
    /// and the string holds that tip's text.
    /// </summary>
    protected bool clickNextBtnShowTips;

    protected string ClickNextBtnShowTips;

    protected UILabel lblName;

    protected UILabel lblBattleNumber;

    /// <summary>
    /// For elite and nightmare it equals SetMap's argument. Normal derives it from a level ID.
    /// </summary>
    protected int chapterID;

    protected FbLevelMap myLevelMap = null;

    protected BattleChapterTemplateVO chapterInfoData = null;

    protected UIFbLevelPanel uiFbLevelPanel = null;

    /// <summary>
    /// Set by the subclass Init methods so that Init runs once.
    /// </summary>
    protected bool isInit = false;

    public FbLevelDifficulyBaseHandler()
    {

    }

    //功能：设置地图
    //map:FbLevelMap
    //chapter:int
    //return:void
    public virtual void SetMap(FbLevelMap map, int chapter)
    {
        return;
    }

    //功能：设置箭头按钮状态
    //return:void
    public virtual void SetNextPrevBtn()
    {
        return;
    }

    //功能：UIPanelManager中OpenAnimationFinished调用此函数，打开界面动画播放完毕
    //return:void
    public virtual void OnOpenAnimationFinished()
    {
        return;
    }

    //功能：下一页按钮
    //return:void
    public virtual void OnNextBtnClicked()
    {
        return;
    }

    //功能：前一页按钮
    //return:void
    public virtual void OnPrevBtnClicked()
    {
        return;
    }

    //功能：显示下一章开启提示
    //return:void
    public virtual void ShowNextChapterTip()
    {
        return;
    }

    //功能：注册前一页/后一页按钮
    //nextBtn:UIButton
    //preBtn:UIButton
    //return:void
    public virtual void RegistBtn(UIButton nextBtn, UIButton preBtn)
    {
        // Replaces the arrow references. A later subclass Init that has not run yet will overwrite
        // them with the panel's buttons.
        btnNextUnit = nextBtn;
        btnPreUnit = preBtn;
    }
}
