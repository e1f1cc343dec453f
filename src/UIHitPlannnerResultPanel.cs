/*
 * Shows the result of a boss fight as a chain of animations. The title plays first, then the award
 * grid with gold and diamond rewards and the damage dealt, then the OK and replay buttons together
 * with one third button. That button is a refight button, a diamond buy button or a greyed buy
 * button, depending on remaining fights and purchases. The result is read from
 * PvpDataCenter.hitPlannnerBossResult on open. A buy-info callback is registered for the panel's
 * lifetime, and as on the boss screen it turns a completed purchase straight into a new fight
 * request.
 */
using System.Collections.Generic;
using UnityEngine;


public class UIHitPlannnerResultPanel : UIPanelCtrlBase
{
    public FbJieSuanWinTitleAnimation titleAnimation;
    public FbJieSuanStarAnimation starAnimation;
    public FbJieSuanWinAwardGridAnimation awardGridAnimation;
    public FbJieSuanWinBtnAnimation okBtnAnimation;
    public FbJieSuanWinBtnAnimation replayBtnAnimation;
    public FbJieSuanWinBtnAnimation reFightBtnAnimation;
    public FbJieSuanWinBtnAnimation buyFightTimesNormalBtnAnimation;
    public FbJieSuanWinBtnAnimation buyFightTimesGrayBtnAnimation;
    public AwardGridCtrl awardGrid;
    public UILabel lblHarm;
    public UILabel lblLeftFightTimes;
    public UILabel lblLeftBuyTimes;
    public UILabel lblLeftBuyTimesGrey;
    public UILabel lblBuyFightTimesCostDiamond;
    /// <summary>
    /// Set together with plannnerBuyVO in SetBossFightInfo; both gate OnBtnBuyFightTimesClicked.
    /// </summary>
    bool isEnoughToBuy = false;
    SafeInt canFightCount;
    constantTemplateVO constantVO;
    anniversaryBuyTemplateVO plannnerBuyVO;
    GC_Fight_Year_World_Boss_Msg worldBossresultMsg;
    private List<RewardData> rewardDataLst = new List<RewardData>();

    protected override void _OnOpen(params object[] obj)
    {
        // Loaded first because the button step of the animation chain reads the battle count from
        // it.
        constantVO = StaticDataCenter.GetConstVO();
		SetWorldBossData(PvpDataCenter.hitPlannnerBossResult);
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
            DynamicDataCenter.RequestData(EmDataType.HITPLANNNER_BUYINFO, ShowBuyFightCountInfo, true);
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.HITPLANNNER_BUYINFO, ShowBuyFightCountInfo);
        }
    }

    /// <summary>
    /// Any non-empty buy-info payload sends a fight request, so a purchase made from this panel
    /// starts the next fight directly.
    /// </summary>
    private void ShowBuyFightCountInfo(params object[] obj)
    {
        if (obj.Length < 1)
        {
            return;
        }

        PvpDataCenter.pvpType = EmPVPType.HitPlannner;
        ActivityCGMessage.CG_Fight_Year_World_Boss(HitPlannnerDataCenter.GetPlannnerInfo.bossId, true);
    }

    private void SetWorldBossData(GC_Fight_Year_World_Boss_Msg result)
    {
        // Everything is hidden before the null check, so a missing result leaves an empty panel
        // with no buttons.
        InitUI();
        worldBossresultMsg = result;

        if (result == null)
        {
            Debug.LogError("There is no worldBoss battle resutl");
            return;
        }

        // Starts the chain: the title completes into ShowAwardGrid, and the award grid completes
        // into ShowLogicBtn.
        ShowTitle();
    }

    private void InitUI()
    {
        lblHarm.gameObject.SetActive(false);
        starAnimation.gameObject.SetActive(false);
        titleAnimation.gameObject.SetActive(false);
        awardGridAnimation.gameObject.SetActive(false);
        okBtnAnimation.gameObject.SetActive(false);
        replayBtnAnimation.gameObject.SetActive(false);
        reFightBtnAnimation.gameObject.SetActive(false);
        buyFightTimesNormalBtnAnimation.gameObject.SetActive(false);
        buyFightTimesGrayBtnAnimation.gameObject.SetActive(false);
    }

    private void ShowTitle()
    {
        titleAnimation.gameObject.SetActive(true);
        titleAnimation.Play(ShowAwardGrid);
    }

    private void ShowStar()
    {
        starAnimation.gameObject.SetActive(true);
        starAnimation.Play(3, ShowAwardGrid);
    }

    private void ShowAwardGrid()
    {
        awardGridAnimation.gameObject.SetActive(true);
        // The list is cleared so a second run does not repeat rewards.
        rewardDataLst.Clear();

        // Only positive amounts become entries, with rewardId 0 and the kind naming the currency.
        // If both amounts are zero, the grid is given an empty list.
        if (worldBossresultMsg.gold > 0)
        {
            RewardData rewardData = new RewardData();
            rewardData.rewardId = 0;
            rewardData.rewardKind = (int)EmGoodType.Gold;
            rewardData.rewardCount = worldBossresultMsg.gold;
            rewardDataLst.Add(rewardData);
        }

        if (worldBossresultMsg.diamond > 0)
        {
            RewardData rewardData = new RewardData();
            rewardData.rewardId = 0;
            rewardData.rewardKind = (int)EmGoodType.Diamond;
            rewardData.rewardCount = worldBossresultMsg.diamond;
            rewardDataLst.Add(rewardData);
        }

        awardGrid.ShowAwards(rewardDataLst, false);
        lblHarm.gameObject.SetActive(true);
        // The damage is appended raw after the localized prefix, without the number formatting the
        // boss screen uses.
        lblHarm.text = string.Format("{0}{1}", StormLocalization.Get("WorldBossResult_HarmValue"), worldBossresultMsg.hurt);
        awardGridAnimation.Play(ShowLogicBtn);
    }

    private void ShowLogicBtn()
    {
        replayBtnAnimation.Play(true);
        okBtnAnimation.Play(true);
        SetBossFightInfo();
    }

    private void SetBossFightInfo()
    {
        // Uses the same rules as ShowExtraInfo on the boss screen. With fights left, it shows
        // "left/max" and the refight button; otherwise it shows one of the two buy buttons.
        canFightCount = HitPlannnerDataCenter.GetCanFightCount();

        if (canFightCount > 0)
        {
            lblLeftFightTimes.text = string.Format("{0}/{1}", canFightCount, constantVO.anniversaryBossBattleCount);
            buyFightTimesGrayBtnAnimation.gameObject.SetActive(false);
            buyFightTimesNormalBtnAnimation.gameObject.SetActive(false);
            ShowReFightBtn();
        }
        else
        {
            // Remaining purchases are the last template's buyNum minus buNum, clamped at zero; for
            // example, 5 and 2 give "3/5".
            int buyTimes = HitPlannnerDataCenter.GetPlannnerInfo.buNum;
            int vonum = anniversaryBuyTemplateVODataCenter.instance.array.Length;
            int buyNum = anniversaryBuyTemplateVODataCenter.instance.array[vonum - 1].buyNum;
            int remainTimes = buyNum - buyTimes;

            if (remainTimes <= 0)
            {
                remainTimes = 0;
            }

            // Buying is possible while buNum is below the template count, priced from template id
            // buNum + 1. A null template logs and returns with no third button shown, since InitUI
            // hid them all.
            isEnoughToBuy = buyTimes < vonum;

            if (isEnoughToBuy)
            {
                plannnerBuyVO = anniversaryBuyTemplateVODataCenter.GetTemplateVO(buyTimes + 1);

                if (plannnerBuyVO == null)
                {
                    TDDebug.LogT("plannnerBuyVO is null", DebugLevel.Info);
                    return;
                }

                lblBuyFightTimesCostDiamond.text = plannnerBuyVO.price.ToString();
                lblLeftBuyTimes.text = string.Format("{0}/{1}", remainTimes, buyNum);
                reFightBtnAnimation.gameObject.SetActive(false);
                buyFightTimesGrayBtnAnimation.gameObject.SetActive(false);
                ShowBuyFightTimesCostDiamondNormalBtn();
            }
            else
            {
                lblLeftBuyTimesGrey.text = string.Format("{0}/{1}", remainTimes, buyNum);
                reFightBtnAnimation.gameObject.SetActive(false);
                buyFightTimesNormalBtnAnimation.gameObject.SetActive(false);
                ShowBuyFightTimesCostDiamondGrayBtn();
            }
        }
    }

    private void ShowReFightBtn()
    {
        reFightBtnAnimation.Play(true);
    }

    private void ShowBuyFightTimesCostDiamondNormalBtn()
    {
        buyFightTimesNormalBtnAnimation.Play(true);
    }

    private void ShowBuyFightTimesCostDiamondGrayBtn()
    {
        buyFightTimesGrayBtnAnimation.Play(true);
    }

    public void OnBtnReplayClicked()
    {
		// Replays the fight through the PVP level manager and then closes this panel.
		LevelManagerPVP.instance.Replay();
        UIPanelManagerLocal.instance.ClosePanel("Battle/HitPlannnerResultPanel");
    }

    public void OnBtnOKClicked()
    {
        // Clearing the stored result keeps a later open from showing this fight again. The panel
        // path is set before the city scene starts, so that panel opens once the scene loads.
        PvpDataCenter.hitPlannnerBossResult = null;
        Main.SetChangeScenePanel("City/HitDesignerPanel");
        Main.StartCityScene();
    }

    public void OnBtnReFightClicked()
    {
        // Rechecks the live fight count instead of the cached canFightCount, and shows a notice
        // when none are left.
        if (HitPlannnerDataCenter.GetPlannnerInfo != null)
        {
            if (HitPlannnerDataCenter.GetCanFightCount() > 0)
            {
                PvpDataCenter.pvpType = EmPVPType.HitPlannner;
                ActivityCGMessage.CG_Fight_Year_World_Boss(HitPlannnerDataCenter.GetPlannnerInfo.bossId, true);
            }
            else
            {
                MUtils.ShowNotice(StormLocalization.Get("WorldBoss_Remain_FightTimes_NotEnough"), null);
            }
        }
    }

    /// <summary>
    /// Both the boss info and a priced template are required. Too few diamonds opens the diamond
    /// source panel through the global panel manager, while the boss screen uses the local one.
    /// </summary>
    public void OnBtnBuyFightTimesClicked()
    {
        if (HitPlannnerDataCenter.GetPlannnerInfo == null)
        {
            TDDebug.LogT("HitPlannnerDataCenter.GetPlannnerInfo is null", DebugLevel.Info);
            return;
        }

        if (plannnerBuyVO == null)
        {
            TDDebug.LogT("plannnerBuyVO is null", DebugLevel.Info);
            return;
        }

        if (isEnoughToBuy)
        {
            if (RoleDataCenter.roleInfoData.roleResBean.diamond < plannnerBuyVO.price)
            {
                UIPanelManagerGlobal.instance.OpenPanel("City/MaterialOriginPanel", 0, EItemType.Diamond);
            }
            else
            {
                string content = string.Format(StormLocalization.Get("worldBoss_BuyFight_Notice"), plannnerBuyVO.price);
                ShowSecondNoticeOrNot(content);
            }
        }
        else
        {
            MUtils.ShowNotice(StormLocalization.Get("WorldBoss_Remain_BuyFightTimes_NotEnough"), null);
        }
    }

    private void ShowSecondNoticeOrNot(string refreshTips)
    {
        if (HitPlannnerDataCenter.noticBuyFightCost)
        {
            UILogPromptPanel panel = null;
            // Same confirmation flow as the boss screen, but with the worldboss prompt type.
            panel = UIPanelManagerLocal.instance.OpenPanel("City/UILogPromptPanel", refreshTips, EMPTYPROMPTTYPE.worldbossBuyFightTimes) as UILogPromptPanel;
            panel.SetClickFunc(OnGoldBuyTimesOK);
        }
        else
        {
            OnGoldBuyTimesOK();
        }
    }

    public void OnGoldBuyTimesOK()
    {
        // Sends the purchase. The buy-info update that follows reaches ShowBuyFightCountInfo,
        // which starts the fight.
        ActivityCGMessage.CG_Buy_Fight_Boss(true);
    }
}
