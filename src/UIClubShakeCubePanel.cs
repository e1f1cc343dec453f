/*
 * Runs a club dice-shaking panel. Opening shows the dice model in an idle clip, returns to the
 * shake view, and requests shake data, rank data and the club image list. SetShakeCubeBaseInfo is
 * the shake-data callback: it refreshes counters, the change cost and button states. The shake,
 * change and claim buttons only send requests. ShowShakeResultBegin switches to the result view
 * and, after an optional animation, ShowShakeCubeResult fills reward rows from the template at
 * imageCount + 1 and the next one at imageCount + 2. ShowRankPanelInfo and the role-bean
 * RefreshRankGrid fill the left and right rank grids.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIClubShakeCubePanel : UIPanelCtrlBase
{
    /**首胜战况 */
    public List<AwardCtrl> previewshakeBestResultList;
    /**剩余摇骰子次数 */
    public UILabel lblLeftFreeShakeTimes;
    /**摇骰子结果 */
    public UIClubShakeCubeCollection shakeCubeResult;
    /**获得奖励列表 */
    public List<AwardCtrl> shakeResultAwardLst;
    /**下次领取奖励列表 */
    public List<AwardCtrl> shakeNextAwardLst;

    /**获得奖励界面 */
    public GameObject objResultAwardLst;
    /**摇骰子界面 */
    public GameObject objShakePanel;
    /**摇骰子结果界面 */
    public GameObject objShakeResultpanel;

    /**结果界面按钮文字集合 */
    public GameObject objResultBtnLblCollection;
    /**领取奖励按钮 */
    public GameObject objBtnGetAward;
    /**免费转换按钮 */
    public UIButton3 objBtnChangeFree;
    /**钻石转换按钮 */
    public UIButton3 objBtnChangeUseDiamond;

    /**转换花费钻石文本 */
    public UILabel lblCostDiamond;
    /**剩余免费转换次数 */
    public UILabel lblLeftFreeChangeTimes2;
    /**跳过动画Toggle */
    public UIToggle toggleSkipAni;
    /**跳过动画 */
    private bool isSkipAni;
    /**是否转换结果 */
    private bool isChangeResult;
    /**摇骰子的动画 */
    private Animation aniShakeCube;

    /**第一次打开摇色 */
    private bool isopenFirst = true;
    /**本次摇骰子结果 */
    private ClubDodHeroTemplateVO clubDodHeroTempVO;
    /**首胜战况 */
    private ClubDodHeroTemplateVO bestClubDodHeroTempVO;
    /**摇骰子转换结果 */
    private ClubDodHeroChangeTemplateVO clubDodHeroChangeTempVO;

    /**当次领取的奖励 */
    List<RewardData> rewardAwardDatas = new List<RewardData>();
    /**最优的奖励 */
    private List<RewardData> bestRewardAwardDatas = new List<RewardData>();
    /**排行榜0 */
    public UISuperGrid leftGrid;
    /**左侧infoitem */
    public GameObject leftRankItem;
    /**排行榜1 */
    public UISuperGrid rightGrid;
    /**右侧infoitem */
    public GameObject rightInfoItem;
    /**排行榜信息 */
    private List<ClubDiceRankBean> diceRankMsg = new List<ClubDiceRankBean>();

    /// <summary>
    /// Assigned on every open; _OnClose leaves it set.
    /// </summary>
    private static UIClubShakeCubePanel instance;
    public static UIClubShakeCubePanel Instance
    {
        get
        {
            return instance;
        }
    }

    protected override void _OnOpen(params object[] obj)
    {
        instance = this;
        // The dice model is created once per open. _OnClose releases it and clears aniShakeCube,
        // so the next open creates it again.
        if (aniShakeCube == null)
        {
            GameObject cube = DisplayModelManager.ShowShaiZi();
            if (cube != null)
            {
                aniShakeCube = cube.GetComponentInChildren<Animation>();
            }
        }

        if (aniShakeCube != null)
        {
            aniShakeCube.Play(WelmeRoAniType.DaiJi01.ToString());
        }

        // Read here because OnToggleSkipAniClicked only runs when the toggle changes.
        isSkipAni = toggleSkipAni.value;

        // Both change buttons are re-enabled until the data callback sets their real state.
        objBtnChangeUseDiamond.isEnabled = true;
        objBtnChangeFree.isEnabled = true;

        ShowShakeResultEnd();

        // SetShakeCubeBaseInfo stays registered for ShakeData until _OnClose removes it, so it
        // runs on each later data refresh too.
        DynamicDataCenter.RequestData(EmDataType.ShakeData, SetShakeCubeBaseInfo, true);
        ShowPreviewBestAwardList();
        ClubDiceCGMessage.CG_Club_Dice_Rank(true);
        ClubDiceCGMessage.CG_Club_Show_Image(ClubDataCenter.clubInfo.id, true);
    }

    protected override void _OnClose()
    {
        DisplayModelManager.ReleaseShaiZi();
        aniShakeCube = null;
        // Resetting this lets the next open again jump straight to a game that is still in
        // progress.
        isopenFirst = true;
        shakeCubeResult.preShakeDiceCount = 0;
        DynamicDataCenter.RemoveCallBack(EmDataType.ShakeData, SetShakeCubeBaseInfo);
    }

    public void SetShakeCubeBaseInfo(params object[] objs)
    {
        lblLeftFreeShakeTimes.text = ClubShakeDiceDataCenter.shakeDiceData.gameTimes.ToString();
        // The diamond-change template is looked up by paid changes + 1; for example, 2 paid
        // changes read template 3. Past the table's end, the entry with the largest num is used
        // instead. If no num is above 0, it stays null and the diamond button stays hidden.
        clubDodHeroChangeTempVO = ClubDodHeroChangeTemplateVODataCenter.GetTemplateVO(ClubShakeDiceDataCenter.shakeDiceData.payChangeShakeTimes + 1);
        if (clubDodHeroChangeTempVO == null)
        {
            int maxNum = 0;
            foreach (ClubDodHeroChangeTemplateVO tempVo in ClubDodHeroChangeTemplateVODataCenter.instance.array)
            {
                if (tempVo.num > maxNum)
                {
                    clubDodHeroChangeTempVO = tempVo;
                    maxNum = tempVo.num;
                }
            }
        }
        if (clubDodHeroChangeTempVO != null)
        {
            lblCostDiamond.text = (clubDodHeroChangeTempVO.cost.ToString());
        }
        // Shows free changes left over the configured maximum, for example "2/3".
        lblLeftFreeChangeTimes2.text = string.Format("{0}/{1}", ClubShakeDiceDataCenter.shakeDiceData.changeShakeTimes, StaticDataCenter.GetConstVO().godherochangetime);

        // The free button shows while free changes remain. The diamond button shows only when none
        // remain and a cost template exists.
        objBtnChangeFree.gameObject.SetActive(ClubShakeDiceDataCenter.shakeDiceData.changeShakeTimes > 0);
        objBtnChangeUseDiamond.gameObject.SetActive(ClubShakeDiceDataCenter.shakeDiceData.changeShakeTimes <= 0 && clubDodHeroChangeTempVO != null);

        // Both change buttons are disabled once imageCount reaches the number of dice slots, for
        // example 5 of 5.
        objBtnChangeUseDiamond.isEnabled = ClubShakeDiceDataCenter.shakeDiceData.imageCount < shakeCubeResult.shakeCubeResultLst.Count;
        objBtnChangeFree.isEnabled = ClubShakeDiceDataCenter.shakeDiceData.imageCount < shakeCubeResult.shakeCubeResultLst.Count;

        // On the first data after opening, a game with status 1 goes straight to the result view
        // without the shake clip. Later refreshes never do this.
        if (ClubShakeDiceDataCenter.shakeDiceData.gameStatus == 1 && isopenFirst)
        {
            ShowShakeResultBegin(false, true);
        }
        isopenFirst = false;
    }

    //开始摇骰子
    public void OnBtnShakeClicked()
    {
        // A shake is requested only while gameTimes > 0; otherwise a notice appears.
        if (ClubShakeDiceDataCenter.shakeDiceData.gameTimes > 0)
        {
            ClubDiceCGMessage.CG_Club_Start_Dice(RoleDataCenter.roleInfoData.roleInfoBean.clubId, RoleDataCenter.roleInfoData.roleInfoBean.roleKey, true);
        }
        else
        {
            MUtils.ShowNotice(StormLocalization.Get("Shake_LeftTimes_NotEnough"), null, string.Empty, string.Empty, string.Empty, string.Empty);
        }

    }

    public void OnBtnGoToShopClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/CombineShopPanel", new object[] { CombineShopType.SHAKEDICESHOP });
    }

    public void OnBtnHelpClicked()
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", new object[] { StormLocalization.Get("clubShakeDice_help") });
    }

    /**领取奖励 */
    public void OnBtnGetAwardClicked()
    {
        ClubDiceCGMessage.CG_Club_Accounts_Dice(RoleDataCenter.roleInfoData.roleInfoBean.clubId, RoleDataCenter.roleInfoData.roleInfoBean.roleKey, true);
    }

    /**免费转换结果 */
    public void OnBtnFreeChangeAwardClicked()
    {
        // The fourth argument is 1 for a free change and 0 for the diamond change below.
        if (ClubShakeDiceDataCenter.shakeDiceData.changeShakeTimes > 0)
        {
            ClubDiceCGMessage.CG_Club_Change_Dice(RoleDataCenter.roleInfoData.roleInfoBean.clubId, RoleDataCenter.roleInfoData.roleInfoBean.roleKey, 1, true);
        }
        else
        {
            MUtils.ShowNotice(StormLocalization.Get("Shake_LeftTimes_NotEnough"), null, string.Empty, string.Empty, string.Empty, string.Empty);
        }
    }

    /**钻石转换结果 */
    public void OnBtnDiamondChangeAwardClicked()
    {
        // Without a cost template there is nothing to charge, so the click is ignored.
        if (clubDodHeroChangeTempVO == null)
        {
            return;
        }
        // When diamonds fall short, nothing is sent and no notice is shown. The spend is logged to
        // analytics before the request goes out.
        if (clubDodHeroChangeTempVO.cost <= RoleDataCenter.roleInfoData.roleResBean.diamond)
        {
            DataEyeUtil.GetInstance().DataEyeCoinLost("Club_Change_Dice", 2, clubDodHeroChangeTempVO.cost);
            ClubDiceCGMessage.CG_Club_Change_Dice(RoleDataCenter.roleInfoData.roleInfoBean.clubId, RoleDataCenter.roleInfoData.roleInfoBean.roleKey, 0, true);
        }
    }

    public void OnToggleSkipAniClicked()
    {
        isSkipAni = toggleSkipAni.value;
    }

    public void OnBtnShakeDiceRankClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("Club/ClubShakeDiceRankPanel", new object[] { diceRankMsg });
    }

    public void OnBtnViewMyClubInnerHeadClicked()
    {
        ClubDiceCGMessage.CG_Club_Show_Image(ClubDataCenter.clubInfo.id, true);
    }

    /**
     * 开始展示结果  
     */
    public void ShowShakeResultBegin(bool isChange, bool isFirstOpen)
    {
        // shakeNextAwardLst needs at least as many entries as shakeResultAwardLst, because both
        // are indexed by the same i.
        objResultAwardLst.gameObject.SetActive(false);
        toggleSkipAni.gameObject.SetActive(false);
        for (int i = 0; i < shakeResultAwardLst.Count; i++)
        {
            shakeResultAwardLst[i].gameObject.SetActive(false);
            shakeNextAwardLst[i].gameObject.SetActive(false);
        }
        objShakePanel.SetActive(false);
        objShakeResultpanel.SetActive(true);
        objResultBtnLblCollection.SetActive(false);

        isChangeResult = isChange;
        if (isChangeResult)
        {
            shakeCubeResult.ChangeAwardResult(ClubShakeDiceDataCenter.shakeDiceData.imageCount);
            // The dice are changed first. The wait is 0.1 s per dice slot beyond
            // preShakeDiceCount; for example, 5 slots with 3 before wait 0.2 s.
            Invoke("ShowChangeShakeCubeResult", 0.1f * (shakeCubeResult.shakeCubeResultLst.Count - ClubShakeDiceDataCenter.preShakeDiceCount));
        }
        else
        {
            // Invoke calls methods by string name, so renaming ShowShakeCubeResult or
            // ShowChangeShakeCubeResult silently breaks these calls. With skip on or on first open
            // the result shows at once. Otherwise it shows after the shake clip's length, or at
            // once if the model or clip is missing.
            if (isSkipAni || isFirstOpen)
            {
                Invoke("ShowShakeCubeResult", 0f);
            }
            else
            {
                if (aniShakeCube != null)
                {
                    if (aniShakeCube.GetClip(WelmeRoAniType.YaoDong01.ToString()) != null)
                    {
                        aniShakeCube.Play(WelmeRoAniType.YaoDong01.ToString());
                        Invoke("ShowShakeCubeResult", aniShakeCube.GetClip(WelmeRoAniType.YaoDong01.ToString()).length);
                        return;
                    }
                }
                Invoke("ShowShakeCubeResult", 0f);
            }
        }
    }

    private void ShowShakeCubeResult()
    {
        shakeCubeResult.ShowShakeAwardResult(ClubShakeDiceDataCenter.shakeDiceData.imageCount);
        ShowShakeAwardResult();
        objResultBtnLblCollection.SetActive(true);
    }

    private void ShowChangeShakeCubeResult()
    {
        // This uses the same clip-or-immediate choice as a normal shake, but ignores first-open.
        if (isSkipAni)
        {
            Invoke("ShowShakeCubeResult", 0f);
        }
        else
        {
            if (aniShakeCube != null)
            {
                if (aniShakeCube.GetClip(WelmeRoAniType.YaoDong01.ToString()) != null)
                {
                    aniShakeCube.Play(WelmeRoAniType.YaoDong01.ToString());
                    Invoke("ShowShakeCubeResult", aniShakeCube.GetClip(WelmeRoAniType.YaoDong01.ToString()).length);
                    return;
                }
            }
            Invoke("ShowShakeCubeResult", 0f);
        }
    }

    /**
     * 预览最优战况
     */
    private void ShowPreviewBestAwardList()
    {
        for (int i = 0; i < previewshakeBestResultList.Count; i++)
        {
            previewshakeBestResultList[i].gameObject.SetActive(false);
        }
        // The best preview always uses the last template in the array, so the array must not be
        // empty.
        bestClubDodHeroTempVO = ClubDodHeroTemplateVODataCenter.instance.array[ClubDodHeroTemplateVODataCenter.instance.array.Length - 1];
        if (bestClubDodHeroTempVO == null)
        {
            return;
        }

        bestRewardAwardDatas.Clear();
        RewardData tempReward = null;
        // Each of the three reward slots is added only when its count is above 0. The preview list
        // needs as many entries as there are such rewards.
        if (bestClubDodHeroTempVO.rewardNum1 > 0)
        {
            tempReward = new RewardData();
            tempReward.rewardId = bestClubDodHeroTempVO.rewardID1;
            tempReward.rewardCount = bestClubDodHeroTempVO.rewardNum1;
            tempReward.rewardKind = bestClubDodHeroTempVO.rewardType1;
            bestRewardAwardDatas.Add(tempReward);
        }

        if (bestClubDodHeroTempVO.rewardNum2 > 0)
        {
            tempReward = new RewardData();
            tempReward.rewardId = bestClubDodHeroTempVO.rewardID2;
            tempReward.rewardCount = bestClubDodHeroTempVO.rewardNum2;
            tempReward.rewardKind = bestClubDodHeroTempVO.rewardType2;
            bestRewardAwardDatas.Add(tempReward);
        }

        if (bestClubDodHeroTempVO.rewardNum3 > 0)
        {
            tempReward = new RewardData();
            tempReward.rewardId = bestClubDodHeroTempVO.rewardID3;
            tempReward.rewardCount = bestClubDodHeroTempVO.rewardNum3;
            tempReward.rewardKind = bestClubDodHeroTempVO.rewardType3;
            bestRewardAwardDatas.Add(tempReward);
        }

        for (int i = 0; i < bestRewardAwardDatas.Count; i++)
        {
            previewshakeBestResultList[i].gameObject.SetActive(true);
            previewshakeBestResultList[i].SetRewardData(bestRewardAwardDatas[i], false, false);
        }
    }

    /**
     * 展示奖励结果
     */
    private void ShowShakeAwardResult()
    {
        // Reads the current result at imageCount + 1 and the next tier at imageCount + 2; for
        // example, imageCount 2 reads templates 3 and 4. If the current template is missing, the
        // reward rows and the skip toggle stay hidden.
        clubDodHeroTempVO = ClubDodHeroTemplateVODataCenter.GetTemplateVO(ClubShakeDiceDataCenter.shakeDiceData.imageCount + 1);
        var tempNextClubDodHeroTempVO = ClubDodHeroTemplateVODataCenter.GetTemplateVO(ClubShakeDiceDataCenter.shakeDiceData.imageCount + 2);

        List<RewardData> nextRewardDataLst = new List<RewardData>();

        if (clubDodHeroTempVO == null)
        {
            return;
        }

        rewardAwardDatas.Clear();
        RewardData tempReward = null;
        if (clubDodHeroTempVO.rewardNum1 > 0)
        {
            tempReward = new RewardData();
            tempReward.rewardId = clubDodHeroTempVO.rewardID1;
            tempReward.rewardCount = clubDodHeroTempVO.rewardNum1;
            tempReward.rewardKind = clubDodHeroTempVO.rewardType1;
            rewardAwardDatas.Add(tempReward);
        }

        if (clubDodHeroTempVO.rewardNum2 > 0)
        {
            tempReward = new RewardData();
            tempReward.rewardId = clubDodHeroTempVO.rewardID2;
            tempReward.rewardCount = clubDodHeroTempVO.rewardNum2;
            tempReward.rewardKind = clubDodHeroTempVO.rewardType2;
            rewardAwardDatas.Add(tempReward);
        }

        if (clubDodHeroTempVO.rewardNum3 > 0)
        {
            tempReward = new RewardData();
            tempReward.rewardId = clubDodHeroTempVO.rewardID3;
            tempReward.rewardCount = clubDodHeroTempVO.rewardNum3;
            tempReward.rewardKind = clubDodHeroTempVO.rewardType3;
            rewardAwardDatas.Add(tempReward);
        }

        // Rows are filled in order, and rows beyond the reward count stay hidden from
        // ShowShakeResultBegin.
        for (int i = 0; i < rewardAwardDatas.Count; i++)
        {
            shakeResultAwardLst[i].gameObject.SetActive(true);
            shakeResultAwardLst[i].SetRewardData(rewardAwardDatas[i], false, false);
        }

        toggleSkipAni.gameObject.SetActive(true);
        objResultAwardLst.gameObject.SetActive(true);

        // At the top tier there is no next template, so the next-reward row repeats the current
        // rewards.
        if (tempNextClubDodHeroTempVO == null)
        {
            tempNextClubDodHeroTempVO = clubDodHeroTempVO;
        }
        if (tempNextClubDodHeroTempVO.rewardNum1 > 0)
        {
            tempReward = new RewardData();
            tempReward.rewardId = tempNextClubDodHeroTempVO.rewardID1;
            tempReward.rewardCount = tempNextClubDodHeroTempVO.rewardNum1;
            tempReward.rewardKind = tempNextClubDodHeroTempVO.rewardType1;
            nextRewardDataLst.Add(tempReward);
        }

        if (tempNextClubDodHeroTempVO.rewardNum2 > 0)
        {
            tempReward = new RewardData();
            tempReward.rewardId = tempNextClubDodHeroTempVO.rewardID2;
            tempReward.rewardCount = tempNextClubDodHeroTempVO.rewardNum2;
            tempReward.rewardKind = tempNextClubDodHeroTempVO.rewardType2;
            nextRewardDataLst.Add(tempReward);
        }

        if (tempNextClubDodHeroTempVO.rewardNum3 > 0)
        {
            tempReward = new RewardData();
            tempReward.rewardId = tempNextClubDodHeroTempVO.rewardID3;
            tempReward.rewardCount = tempNextClubDodHeroTempVO.rewardNum3;
            tempReward.rewardKind = tempNextClubDodHeroTempVO.rewardType3;
            nextRewardDataLst.Add(tempReward);
        }
        for (int i = 0; i < nextRewardDataLst.Count; i++)
        {
            shakeNextAwardLst[i].gameObject.SetActive(true);
            shakeNextAwardLst[i].SetRewardData(nextRewardDataLst[i], false, false);
        }
    }

    /**
     * 展示摇骰子开始界面
     */
    public void ShowShakeResultEnd()
    {
        // Returns to the shake view: every dice slot is hidden and the result view is closed.
        objShakePanel.SetActive(true);
        /**重置摇骰子结果 */
        for (int i = 0; i < shakeCubeResult.shakeCubeResultLst.Count; i++)
        {
            shakeCubeResult.shakeCubeResultLst[i].gameObject.SetActive(false);
        }
        objShakeResultpanel.SetActive(false);
    }

    public void ShowRankPanelInfo(List<ClubDiceRankBean> rankMsg)
    {
        // Kept so the rank button can pass the latest list to the rank panel.
        diceRankMsg = rankMsg;
        RefreshRankGrid(rankMsg);
    }

    private void RefreshRankGrid(List<ClubDiceRankBean> rankMsg)
    {
        leftGrid.ClearObjList(true);
        leftGrid.SetInfoList(rankMsg, leftRankItem);
        leftGrid.SetCallBackFunction(gameObject, "OnClubOwnHeadClicked");
    }

    /// <summary>
    /// This overload for role beans fills the right grid and, unlike the left grid, registers no
    /// click callback.
    /// </summary>
    public void RefreshRankGrid(List<ClubDiceRoleBean> rankMsg)
    {
        rightGrid.ClearObjList(true);
        rightGrid.SetInfoList(rankMsg, rightInfoItem);

    }
}
