/*
 * Drives the club boss screen. Opening finds the highest boss level among the templates,
 * subscribes to boss-info and reward-list updates and asks the server for boss info; closing
 * releases the model and unsubscribes. ShowBossDetailInfo caches the template for the server's
 * current level. UpdateBossInfo and UpdateLVData then draw the shown boss, its tip state and a
 * five-slot level strip. Drags and the death move call MoveBoss to step curShowLv one level at a
 * time, while a tap compares curShowLv with the server level to pick a battle, a purchase or a
 * notice.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 军团BOSS界面
/// </summary>
public class ClubBossUIPanel : UIPanelCtrlBase
{
    public UILabel lblBossName;//BOSS名称
    public UILabel lblBossLv;//BOSS等级
    public UISlider varSlider;//BOSS血量滑动条
    public UILabel lblRemainBlood;//BOSS剩余血量百分比

    /// <summary>
    /// Slots 0 to 2 hold the first to third place names and slot 3 the player's own rank, so four
    /// labels are needed.
    /// </summary>
    public UILabel[] top3Ranks;
    /// <summary>
    /// Five level labels ordered left to right; UpdateLVData rotates this array on drags, so which
    /// label sits in which slot changes at runtime.
    /// </summary>
    public UILabel[] lblLVs;//BOSS等级排序

    //第一排奖励（伤害奖励或首杀）
    public UIIconCtrl[] firstAwards;
    //第二排奖励（伤害奖励或掉落）
    public UIIconCtrl[] secondAwards;
    //第三排奖励（排行榜奖励）
    public UIIconCtrl[] thirdAwards;

    public UILabel lblTodayCanFightTimes;//今日可挑战人数
    public UILabel lblRewardContent;//查看奖励/奖励领取内容
    public UILabel lblNoRanks;//无排行榜提示

    public ClubBossStateUI bossFightTipState;//挑战BOSS状态提示（可挑战、不可挑战、已经挑战过）
    public ClubBossDragUI dragClubBoss;//老拖拽区域（暂时隐藏）
    public ClubBossDragUI dragClubBoss1;//新拖拽区域
    public ClubBossRewardUIPanel bossRewardPanel;//奖励预览面板
    public ClubBossRankUIPanel bossRankPanel;//排行榜面板
    public GameObject resetGroup;//重置区
    public UILabel resetSupportLabel; //重置支持度
    public UILabel resetCostLabel; //重置花费
    public GameObject resetBtnGrayMask; // 重置按钮灰色遮罩

    //当前军团BOSS模板数据
    private ArmyBossTemplateVO curArmyBossTmpVO;

    /// <summary>
    /// Loaded when data is requested and null before that; the fight-count label is only written
    /// once it is set.
    /// </summary>
    private constantTemplateVO constantVO;
    /// <summary>
    /// Buy template for the next purchase (vipbuytimes + 1), set in ShowBossDetailInfo and read by
    /// CheckBuyFightCount for the price.
    /// </summary>
    private ArmyBossBuyTemplateVO armyBossBuyVO;
    //当前玩家显示BOSS等级
    [HideInInspector]
    public int curShowLv = 1;
    //Boss等级最大值
    int maxBossLv = 0;

    
    /// <summary>
    /// 军团实例调用
    /// </summary>
    public static ClubBossUIPanel instance;

    /*************************************************************************/

    void Awake()
    {
        // Set on wake so other code can reach the panel; the last panel to wake overwrites it.
        instance = this;
    }

    protected override void _OnOpen(params object[] obj)
    {
        // Reset before scanning so each open recomputes the highest bossLv among all templates,
        // e.g. levels 1 to 10 give 10; the reset group and the reset button compare against it.
        maxBossLv = 0;
        foreach (ArmyBossTemplateVO temp in ArmyBossTemplateVODataCenter.instance.array)
        {
            if (maxBossLv < temp.bossLv)
            {
                maxBossLv = temp.bossLv;
            }
        }

        RequestDataFromDataCenter(true);
        // A model is shown with id -1 before any boss info arrives; UpdateBossInfo destroys
        // whatever model is shown before showing the template's own.
        DisplayModelManager.ShowModel(-1, false, EmModelDisplayType.ArmyBossModelDisplayInfo);
    }

    protected override void _OnClose()
    {
        DisplayModelManager.Release();
        // Removing the callbacks pairs with the subscriptions made on open, so data updates no
        // longer redraw this panel after it closes.
        RequestDataFromDataCenter(false);
    }

    public override void CloseClick()
    {
        base.CloseClick();
        // After the base close, control returns to the club scene.
        Main.StartClubScene();
    }

    /// <summary>
    /// 请求动态数据
    /// </summary>
    /// <param name="active"></param>
    private void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {
            // Constants are read before subscribing, so ShowBossDetailInfo can use armyBOSSNum
            // when it runs.
            constantVO = StaticDataCenter.GetConstVO();
            ClubbossCGMessage.CG_Get_Club_BossInfo();
            // Boss-info deliveries redraw the boss through ShowBossDetailInfo; reward-list
            // deliveries refresh the reward label through UpdateRewardList.
            DynamicDataCenter.RequestData(EmDataType.ARMY_BOSS_INFOLIST, ShowBossDetailInfo);

            DynamicDataCenter.RequestData(EmDataType.ARMY_BOSS_REWARDLIST, UpdateRewardList);
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.ARMY_BOSS_INFOLIST, ShowBossDetailInfo);
            DynamicDataCenter.RemoveCallBack(EmDataType.ARMY_BOSS_REWARDLIST, UpdateRewardList);
            bossFightTipState.CallInvoke();
        }
    }

    void Start()
    {
        // Either drag area may be absent. Both send drags to DragClubBoss, and only the new one
        // also sends taps to ClickBoss.
        if (dragClubBoss != null)
        {
            dragClubBoss.mCallBack = DragClubBoss;
        }
        if (dragClubBoss1 != null)
        {
            dragClubBoss1.mCallBack = DragClubBoss;
            dragClubBoss1.mClickCallBack = ClickBoss;
        }
    }

    void DragClubBoss(bool isSucc, int direc)
    {
        // Failed drags and a zero direction do nothing; a positive direction shows the next level
        // and a negative one the previous, e.g. curShowLv 4 with direc -1 moves to level 3.
        if (isSucc)
        {
            if (direc > 0)
            {
                MoveBoss(curShowLv + 1, direc);
            }
            else if (direc < 0)
            {
                MoveBoss(curShowLv - 1, direc);
            }
        }
    }


    /// <summary>
    /// 挑战boss
    /// </summary>
    void ClickBoss()
    {
        // Compares curShowLv with the server's current level lv. A lower level is already dead,
        // and the log panel offers NextBoss by name. A higher level needs earlier kills first.
        // Only the current, living boss can be fought.
        if (ClubBossDataCenter.clubBossInfo == null)
        {
            return;
        }
        if (curShowLv < ClubBossDataCenter.clubBossInfo.lv)
        {
            UIPanelManagerGlobal.instance.OpenPanel("Global/UILogPanel", LogPanelType.type_01, StormLocalization.Get("Club_BossAlreadyKill"),
                 gameObject, "NextBoss", string.Empty);
        }
        else if (curShowLv > ClubBossDataCenter.clubBossInfo.lv)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Club_BossKillLastToKillThis"), true, "ffffff");
        }
        else if (ClubBossDataCenter.clubBossInfo.hp > 0)
        {
            // After a reset (resetCount above 0) the player may fight only when isCanBattle is not
            // 0; otherwise a notice is shown and nothing is sent.
            if (ClubBossDataCenter.clubBossInfo.resetCount > 0)
            {
                if (ClubBossDataCenter.clubBossInfo.isCanBattle == 0)
                {
                    MUtils.ShowNotice(StormLocalization.Get("Club_Boss_Not_Donate"), gameObject, "", "");
                    return;
                }
            }
            
            // With tries left, the PVP type is set before the battle request; with none, the
            // purchase flow starts instead.
            if (ClubBossDataCenter.clubBossInfo.surplustimes > 0)
            {
                PvpDataCenter.pvpType = EmPVPType.WorldBoss;
                ClubbossCGMessage.CG_ClubBoss_battle(ClubBossDataCenter.clubBossInfo.lv);
            }
            else
            {
                CheckBuyFightCount();
            }
        }
        else
        {
            MUtils.ShowNotice(StormLocalization.Get("Club_BossAlreadyKill"), gameObject, "", "");
        }
    }

    void NextBoss()
    {
        Debug.Log("-----------------NextBoss--------------------");
        // Dragging is locked while the dead boss animates out; UpdateBossInfo, reached through
        // MoveBoss in the completion callback, turns it back on.
        dragClubBoss1.canMove = false; 
        StartCoroutine(dragClubBoss1.MoveDeathBoss(() =>
        {
            MoveBoss(curShowLv + 1,1);
        }));
    }


    protected override void _OnResume()
    {
        base._OnResume();
        bossFightTipState.CallInvoke();
        // Redraws the cached boss without rebuilding the level strip; until ShowBossDetailInfo has
        // set the template, resuming only refreshes the tip state.
        if (curArmyBossTmpVO != null)
        {
            UpdateBossInfo(curArmyBossTmpVO);
        }
    }
    /// <summary>
    /// 显示BOSS详细信息
    /// </summary>
    private void ShowBossDetailInfo(params object[] obj)
    {
        if (ClubBossDataCenter.clubBossInfo == null)
        {
            return;
        }
        // The template for the server's current level becomes curArmyBossTmpVO, which
        // UpdateBossInfo, MoveBoss and the resume path compare against; a missing template stops
        // the redraw.
        curArmyBossTmpVO = ArmyBossTemplateVODataCenter.GetTemplateVO(ClubBossDataCenter.clubBossInfo.lv);
        if (curArmyBossTmpVO != null)
        {
            // Buy templates are keyed by purchase number, so after 2 purchases template 3 gives
            // the next price.
            armyBossBuyVO = ArmyBossBuyTemplateVODataCenter.GetTemplateVO(ClubBossDataCenter.clubBossInfo.vipbuytimes + 1);
            if (constantVO != null)
            {
                lblTodayCanFightTimes.text = string.Format("{0}/{1}", ClubBossDataCenter.clubBossInfo.surplustimes, constantVO.armyBOSSNum);
            }

            UpdateTop3Data();
            // Passing true rebuilds the level strip around the server level.
            UpdateBossInfo(curArmyBossTmpVO, true);
        }
    }

    //更新伤害排行前三数据
    private void UpdateTop3Data()
    {
        // Stays true, which shows lblNoRanks, unless a first-place name exists; second and third
        // places alone don't clear it.
        bool active = true;
        //前3位
        if (ClubBossDataCenter.clubBossInfo != null)
        {
            if (!string.IsNullOrEmpty(ClubBossDataCenter.clubBossInfo.name1) && ClubBossDataCenter.clubBossInfo.name1.Length > 0)
            {
                active = false;
                top3Ranks[0].text = string.Format("[ffd535]{0}[-]{1}", StormLocalization.Get("General_First"), ClubBossDataCenter.clubBossInfo.name1);
                // Ranking templates are looked up by place (1, 2, 3), and each row shows that
                // template's two reward items.
                ArmyBossRankingTemplateVO temp = ClubBossDataCenter.instance.GetArmyBossRankingDataByLv(1);
                firstAwards[0].SetInfo(temp.itemID1, temp.itemType1, temp.itemNum1);
                firstAwards[1].SetInfo(temp.itemID2, temp.itemType2, temp.itemNum2);
                top3Ranks[0].gameObject.SetActive(true);
            }
            else
            {
                top3Ranks[0].gameObject.SetActive(false);
            }

            if (!string.IsNullOrEmpty(ClubBossDataCenter.clubBossInfo.name2) && ClubBossDataCenter.clubBossInfo.name2.Length > 0)
            {
                top3Ranks[1].text = string.Format("[ffd535]{0}[-]{1}", StormLocalization.Get("General_Second"), ClubBossDataCenter.clubBossInfo.name2);
                ArmyBossRankingTemplateVO temp = ClubBossDataCenter.instance.GetArmyBossRankingDataByLv(2);
                secondAwards[0].SetInfo(temp.itemID1, temp.itemType1, temp.itemNum1);
                secondAwards[1].SetInfo(temp.itemID2, temp.itemType2, temp.itemNum2);
                top3Ranks[1].gameObject.SetActive(true);
            }
            else
            {
                top3Ranks[1].gameObject.SetActive(false);
            }

            if (!string.IsNullOrEmpty(ClubBossDataCenter.clubBossInfo.name3) && ClubBossDataCenter.clubBossInfo.name3.Length > 0)
            {
                top3Ranks[2].text = string.Format("[ffd535]{0}[-]{1}", StormLocalization.Get("General_Third"), ClubBossDataCenter.clubBossInfo.name3);
                ArmyBossRankingTemplateVO temp = ClubBossDataCenter.instance.GetArmyBossRankingDataByLv(3);
                thirdAwards[0].SetInfo(temp.itemID1, temp.itemType1, temp.itemNum1);
                thirdAwards[1].SetInfo(temp.itemID2, temp.itemType2, temp.itemNum2);
                top3Ranks[2].gameObject.SetActive(true);
            }
            else
            {
                top3Ranks[2].gameObject.SetActive(false);
            }
        }

        if (lblNoRanks.gameObject.activeSelf != active)
        {
            lblNoRanks.gameObject.SetActive(active);
        }
        //个人排行
        if (ClubBossDataCenter.clubBossInfo.rank > 0)
        {
            top3Ranks[3].gameObject.SetActive(true);
            top3Ranks[3].text = string.Format("[ffd535]{0}:{1}[-]", StormLocalization.Get("ClubWorldBoss_MyRank"), ClubBossDataCenter.clubBossInfo.rank);
        }
        else
        {
            top3Ranks[3].gameObject.SetActive(false);
        }
    }

    //更新BOSS信息
    //needUpdateLv：是否刷新BOSS等级
    private void UpdateBossInfo(ArmyBossTemplateVO template, bool needUpdateLv = false)
    {
        // The previous model is destroyed before the new template's model is shown. Both drag
        // areas are re-enabled, including after NextBoss locked them.
        DisplayModelManager.DestoryModel();
        //开启可滑动区域
        if (dragClubBoss != null)
        {
            dragClubBoss.canMove = true;
        }

        if (dragClubBoss1 != null)
        {
            dragClubBoss1.canMove = true;
        }

        DisplayModelManager.ShowModel(template.model, false, EmModelDisplayType.ArmyBossModelDisplayInfo);

        // Only the server's current level with hp above 0 is drawn in colour with name, level and
        // hp. Any other level is grayed with an empty name and marked HadFight when at or below
        // the current level, or LowLevel when above it.
        int bossLv = template.bossLv;
        if (needUpdateLv)
        {
            UpdateLVData(0, bossLv);
        }

        //虽然可以挑战，但是等级和当前等级不一样，则置灰
        if (bossLv == curArmyBossTmpVO.bossLv && ClubBossDataCenter.clubBossInfo.hp > 0)
        {
            //名称
            HeroTemplateVO heroTmp = HeroTemplateVODataCenter.GetTemplateVO(template.heroId);
            if (heroTmp != null)
            {
                lblBossName.text = StormLocalization.Get(heroTmp.nameType);
            }

            //等级
            lblBossLv.text = string.Format("LV.{0}", bossLv.ToString());

            //可以挑战BOSS
            bossFightTipState.SetState(ClubBossStateUI.BossState.EState_CanFight, curArmyBossTmpVO.bossLv);

            //血量剩余
            lblRemainBlood.gameObject.SetActive(true);
            varSlider.gameObject.SetActive(true);
            if (ClubBossDataCenter.clubBossInfo == null)
            {
                return;
            }
            // If the percentage comes out 0 while hp is still above 0, 1% is shown so a living
            // boss never reads 0%. The slider uses a float ratio, e.g. 250 of 1000 gives 0.25.
            float hpPer = ClubBossDataCenter.clubBossInfo.hp * 100 / template.hp;
            if (hpPer == 0 && ClubBossDataCenter.clubBossInfo.hp > 0)
            {
                hpPer = 1;
            }
            lblRemainBlood.text = string.Format("{0}%", hpPer.ToString());
            varSlider.value = (float)ClubBossDataCenter.clubBossInfo.hp / template.hp;

            //BOSS变成彩色
            StartCoroutine(SetCurModelGray(false));
        }
        else
        {
            //名称
            lblBossName.text = string.Empty;
            //等级
            lblBossLv.text = String.Empty;
            //血量剩余
            if (bossLv <= curArmyBossTmpVO.bossLv)
            {
                bossFightTipState.SetState(ClubBossStateUI.BossState.EState_HadFight, curArmyBossTmpVO.bossLv);
            }
            else
            {
                bossFightTipState.SetState(ClubBossStateUI.BossState.EState_LowLevel, curArmyBossTmpVO.bossLv);
            }
            lblRemainBlood.gameObject.SetActive(false);
            varSlider.gameObject.SetActive(false);

            //BOSS变成灰色
            StartCoroutine(SetCurModelGray(true));
        }

        //更新选择显示的BOSS等级
        curShowLv = bossLv;

        // The reset group appears only once the highest-level boss is dead. The cost comes from
        // the reset template for resetCount + 1, and the button is masked when isReset is 1,
        // matching the rules OnResetBtnClicked checks.
        if (curArmyBossTmpVO.bossLv == maxBossLv && ClubBossDataCenter.clubBossInfo.hp == 0)
        {
            resetGroup.SetActive(true);
            resetSupportLabel.text = string.Format("{0}/{1}", ClubBossDataCenter.clubBossInfo.resetNum, StaticDataCenter.GetConstVO().armyBossResetNum);
            ArmyBossResetTemplateVO resetTemplate = ArmyBossResetTemplateVODataCenter.GetTemplateVO(ClubBossDataCenter.clubBossInfo.resetCount + 1);
            resetCostLabel.text = resetTemplate.price.ToString();
            resetBtnGrayMask.SetActive(ClubBossDataCenter.clubBossInfo.isReset == 1);
        }
        else
        {
            resetGroup.SetActive(false);
        }
    }

    //direc:0 首次进入  1：向右拉取 -1：向左拉取
    void UpdateLVData(int direc, int lv)
    {
        // Direc 1 moves the leftmost label to the right end and -1 moves the rightmost to the left
        // end, reusing labels instead of rewriting all five. Direc 0 writes lv-2 to lv+2 into the
        // slots, e.g. lv 5 gives LV.3 to LV.7.
        if (direc == -1)
        {
            lblLVs[4].transform.localPosition = new Vector3(-180, 0, 0);
            UILabel temp = lblLVs[4];
            for (int i = 4; i > 0; i--)
            {
                lblLVs[i] = lblLVs[i - 1];
            }
            lblLVs[0] = temp;
        }
        else if (direc == 1)
        {
            UILabel temp = lblLVs[0];
            for (int i = 0; i < 4; i++)
            {
                lblLVs[i] = lblLVs[i + 1];
            }
            lblLVs[4] = temp;
        }
        else
        {
            lblLVs[0].text = "LV." + (lv - 2).ToString();
            lblLVs[1].text = "LV." + (lv - 1).ToString();
            lblLVs[2].text = "LV." + lv.ToString();
            lblLVs[3].text = "LV." + (lv + 1).ToString();
            lblLVs[4].text = "LV." + (lv + 2).ToString();
        }
        // Slots are then laid out 90 apart starting at -180, so slot 2, the centre, sits at 0.
        for (int i = 0; i < 5; i++)
        {
            lblLVs[i].transform.localPosition = new Vector3(-180 + i * 90, 0, 0);
        }

        // Near the low end the strip is trimmed: lv 1 clears slots 0 and 1, and lv 2 clears slot 0
        // and writes LV.4 into slot 4. Elsewhere, slots 0 and 4 get lv-2 and lv+2, which also
        // gives a label recycled by a rotation its new text.
        if (lv <= 2)
        {
            if (lv <= 1)
            {
                lblLVs[0].text = string.Empty;
                lblLVs[1].text = string.Empty;
            }
            else
            {
                lblLVs[0].text = string.Empty;
                lblLVs[4].text = "LV."+(lv+2);
            }
        }
        else
        {
            // The top level is read from the last template in the array. With a top of 10, lv 10
            // clears slots 3 and 4, and lv 9 keeps LV.10 in slot 3 and clears slot 4.
            int bossMaxLv = ArmyBossTemplateVODataCenter.instance.array[ArmyBossTemplateVODataCenter.instance.array.Length - 1].bossLv;
            if (lv >= bossMaxLv - 1)
            {
                if (lv >= bossMaxLv)
                {
                    lblLVs[3].text = string.Empty;
                    lblLVs[4].text = string.Empty;
                }
                else
                {
                    lblLVs[3].text = "LV."+(lv+1);
                    lblLVs[4].text = string.Empty;
                    lblLVs[0].text = "LV." + (lv-2);
                }
            }
            else
            {
                lblLVs[0].text = "LV." + (lv - 2);
                lblLVs[4].text = "LV." + (lv + 2);
            }
        }
     }

    /// <summary>
    /// 设置当前模型是否是置灰状态
    /// </summary>
    /// <param name="gray"></param>
    /// <returns></returns>
    IEnumerator SetCurModelGray(bool gray)
    {
        // Waits for the end of the frame so the model shown by UpdateBossInfo can exist; if it
        // still doesn't, the coroutine starts itself again and retries.
        yield return new WaitForEndOfFrame();
        var model = DisplayModelManager.instance.showModelCtrl.modelObj;
        if (model != null)
        {
            float grayValue = 0;
            if (gray)
            {
                // The first material of every skinned and plain mesh renderer gets _IsGray set to
                // 2 when gray and 0 otherwise.
                grayValue = 2;
            }
            Transform trans = model.transform;
            SkinnedMeshRenderer[] renders = trans.GetComponentsInChildren<SkinnedMeshRenderer>();
            foreach (var render in renders)
            {
                render.materials[0].SetFloat("_IsGray", grayValue);
            }
            MeshRenderer[] smrs = trans.GetComponentsInChildren<MeshRenderer>();
            foreach (var render in smrs)
            {
                render.materials[0].SetFloat("_IsGray", grayValue);
            }
            //隐藏模型预设的特效
            if (gray)
            {
                // Graying also turns off the model's particle objects.
                ParticleSystem[] particleSystems = trans.GetComponentsInChildren<ParticleSystem>();
                foreach (var particleSystem in particleSystems)
                {
                    particleSystem.gameObject.SetActive(false);
                }
            }
            else
            {
                // Colouring instead adds a ModelPose and calls StartModelPos with 'A'.
                var mp = model.AddComponent<ModelPose>();
                mp.StartModelPos('A');
            }
        }
        else
        {
            StartCoroutine(SetCurModelGray(gray));
        }
    }

    /// <summary>
    /// 移动boss
    /// </summary>
    /// <param name="lv">通过lv移动到BOSS</param>
    private void MoveBoss(int lv, int direc)
    {
        // Accepts levels from 1 up to the template count, so out-of-range drags do nothing. The
        // current template is reused for the server level, and a missing template also does
        // nothing.
        if (lv <= 0 || lv > ArmyBossTemplateVODataCenter.instance.array.Length)
        {
            return;
        }
        ArmyBossTemplateVO temp;
        if (lv == curArmyBossTmpVO.bossLv)
        {
            temp = curArmyBossTmpVO;
        }
        else
        {
            temp = ArmyBossTemplateVODataCenter.GetTemplateVO(lv);
        }
        if (temp != null)
        {
            UpdateBossInfo(temp);
            // The strip is rotated after UpdateBossInfo has set curShowLv, and UpdateRewardList
            // then reads that new curShowLv.
            UpdateLVData(direc, lv);
            //刷新奖励列表
            UpdateRewardList();
        }
    }

    /// <summary>
    /// 购买挑战次数回调
    /// </summary>
    public void BuyFightCountCallBack()
    {
        // Called from outside after a purchase; the label updates only when constants have been
        // loaded.
        if (constantVO != null)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("ShopBuySuccess"), true, "ffffff");
            lblTodayCanFightTimes.text = string.Format("{0}/{1}", ClubBossDataCenter.clubBossInfo.surplustimes, constantVO.armyBOSSNum);
        }
    }

    /// <summary>
    /// 刷新奖励列表
    /// </summary>
    /// <param name="paras"></param>
    private void UpdateRewardList(params object[] paras)
    {
        // The label switches to the claim text when the shown level has new rewards, and an open
        // reward panel is redrawn for curShowLv.
        if (ClubBossDataCenter.instance.HasNewRewardByLv(curShowLv) > 0)
        {
            lblRewardContent.text = StormLocalization.Get("WordBoss_Icon_Award");
        }
        else
        {
            lblRewardContent.text = StormLocalization.Get("Club_LookReward");
        }
        if (bossRewardPanel.gameObject.activeSelf)
        {
            bossRewardPanel.Show(curShowLv);
        }
    }

    /// <summary>
    /// 增加挑战次数
    /// </summary>
    void CheckBuyFightCount()
    {
        // Buys left are the VIP-level allowance minus vipbuytimes, e.g. an allowance of 3 with 1
        // bought leaves 2. With too few diamonds for the next price, the material source panel
        // opens; otherwise a confirm panel opens that calls SurebuyChallege by name.
        if (ClubBossDataCenter.instance.CanBuyCountByVipLv(RoleDataCenter.roleInfoData.roleInfoBean.vipLv) - ClubBossDataCenter.clubBossInfo.vipbuytimes > 0)
        {
            if (RoleDataCenter.roleInfoData.roleResBean.diamond < armyBossBuyVO.price)
            {
                //钻石不足
                UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, EItemType.Diamond);
            }
            else
            {
                UIPanelManagerLocal.instance.OpenPanel("City/UIDailyBuyChallege", armyBossBuyVO.price,
                    gameObject, "SurebuyChallege", 1);
            }
        }
        else
        {
            MUtils.ShowNotice(StormLocalization.Get("WorldBoss_Remain_BuyFightTimes_NotEnough"), null, "", "");
        }
    }  

    /// <summary>
    /// 二次确认购买挑战次数
    /// </summary>
    private void SurebuyChallege()
    {
        ClubbossCGMessage.CG_ClubBoss_Buy_BattleCount();
    }

    /// <summary>
    /// 点击“增加次数”调用：弹框确认
    /// </summary>
    public void ClickAddFightCount()
    {
        // Requires loaded boss info and template, since CheckBuyFightCount reads the info and the
        // armyBossBuyVO that is set alongside them.
        if (ClubBossDataCenter.clubBossInfo != null && curArmyBossTmpVO != null)
        {
            CheckBuyFightCount();
        }
    }

    public void ClickRank_Damage()
    {
        ClubbossCGMessage.CG_Get_Club_BossRanking();
    }

    public void ClickRank_Army()
    {
        if (RoleDataCenter.IsFunctionOpenedAndShowTips(EmFunctionID.Ranking))
        {
            UIPanelManagerLocal.instance.OpenPanel("City/TotalRankingPanel", ERankingType.ArmyBossRanking);
        }
    }

    //帮助
    public void ClickHelp()
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("ClubWorldBossHelp"));
    }

    public void OnChangeTeamBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/FormationPanel");
    }

    //查看奖励
    public void ClickGetReward()
    {
        bossRewardPanel.gameObject.SetActive(true);
        // Opens for the level being shown, not the server's current level.
        bossRewardPanel.Show(curShowLv);
    }

    public void OnResetBtnClicked()
    {
        if (ClubBossDataCenter.clubBossInfo == null)
        {
            return;
        }
        // The request is sent only for a dead top-level boss that is not yet reset, and only when
        // diamonds cover the price of reset number resetCount + 1.
        if (ClubBossDataCenter.clubBossInfo.lv != maxBossLv || ClubBossDataCenter.clubBossInfo.hp != 0)
        {
            return;
        }
        if (ClubBossDataCenter.clubBossInfo.isReset == 1)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("ArmyBossResetAlready"), true, "ffffff");
            return;
        }
        ArmyBossResetTemplateVO resetTemplate = ArmyBossResetTemplateVODataCenter.GetTemplateVO(ClubBossDataCenter.clubBossInfo.resetCount + 1);
        if(RoleDataCenter.roleInfoData.roleResBean.diamond < resetTemplate.price)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_General_InsufficientDiamond"), true, "ffffff");
            return;
        }
        ClubbossCGMessage.CG_Club_Boss_reset();
    }

    public void OnResetInfoRankClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("Club/ClubWorldBossDonatePanel");
    }
}
