/*
 * Drives the victory screen as a chain of animation callbacks over one stored result message.
 * SetInfo hides everything and starts the title. The title's end shows the stars, whose end shows
 * either a points total or the currency slots. The slots lead to the item grid, and the grid or a
 * shortcut leads to the back and refight buttons. Battle type and wave 100001 select shortcuts
 * along the way, and the button handlers close the panel or load the next scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class FbJieSuanWinUIPanel : MonoBehaviour
{
    /// <summary>
    /// Shared by every step of the chain; SetInfo sets it and each later callback reads it.
    /// </summary>
    private GC_War_End_Msg resultMsg;

    public UILabel lblNotGetExtraAward;

    public UILabel newPlayerCopyShow;

    public UIIconCtrl[] awardCtrlArray = new UIIconCtrl[3];

    public AwardGridCtrl awardGrid;

    public GameObject backBtn;

    public GameObject refightBtn;

    public GameObject howToGet3StarTip;

    public FbJieSuanWinTitleAnimation titleAnimation;

    public FbJieSuanStarAnimation starAnimation;

    public FbJieSuanWinAwardArrayAnimation awardCtrlAnimation;

    public FbJieSuanWinAwardGridAnimation awardGridAnimation;

    public FbJieSuanWinBtnAnimation backBtnAnimation;

    public FbJieSuanWinBtnAnimation refightBtnAnimation;

    public FbJieSuanWinBtnAnimation drawAwardBtnAnimation;

    public GameObject jifengObj;

    public UILabel lblJifen;

    public GameObject bestSellObj;

    public GameObject doubleRewardTip;

    public GameObject tripleRewardTip;

    public UIParticleEffect successEffect;

    private bool isBackBtnShow = false;

    private bool isContinueBtnShow = false;

    private void Update()
    {
        // Setting test replays the whole sequence once with the stored message, after stopping
        // each grid item's important effect.
        if (test)
        {
            for (int i = 0; i < awardGrid.listAwardCtrl.Count; i++)
            {
                awardGrid.listAwardCtrl[i].ImportantEffect.Stop(false);
            }
            SetInfo(resultMsg);
            test = false;
        }
    }

    
    /// <summary>
    /// Resets every stage to hidden, so a replayed SetInfo starts from a blank screen.
    /// </summary>
    private void InitUI()
    {
        for (int i = 0; i < awardCtrlArray.Length; i++)
        {
            awardCtrlArray[i].gameObject.SetActive(false);
        }

        titleAnimation.gameObject.SetActive(false);
        starAnimation.gameObject.SetActive(false);
        awardCtrlAnimation.gameObject.SetActive(false);
        awardGridAnimation.gameObject.SetActive(false);
        backBtnAnimation.gameObject.SetActive(false);
        refightBtnAnimation.gameObject.SetActive(false);
        drawAwardBtnAnimation.gameObject.SetActive(false);
        lblNotGetExtraAward.gameObject.SetActive(false);

        jifengObj.gameObject.SetActive(false);

        successEffect.gameObject.SetActive(false);

        howToGet3StarTip.SetActive(false);

        newPlayerCopyShow.gameObject.SetActive(false);
    }

    public bool test = false;
    public void SetInfo(GC_War_End_Msg msg)
    {
        resultMsg = msg;
        InitUI();

        if (msg == null)
        {
            return;
        }
        ShowTitle();

        // Reward multiplier. Normal waves other than 100001 read it from the operation activity by
        // the wave's isXtreme value: 0 or 1 use doubleWar, and 3 uses doubleEliteWar. Other
        // values, a missing template and other battle types give 0.
        if (Main.battleType == BattleType.NORMAL_BATTLE && Main.waveID != 100001)
        {
            BattleNormalSetVO bvo = BattleNormalSetVODataCenter.GetTemplateVO(resultMsg.waveId, true);
            int doubleCount = 0;
            if (bvo != null)
            {
                if (bvo.isXtreme == 0 || bvo.isXtreme == 1)
                {
                    doubleCount = OperationActivityDataCenter.doubleWar;
                }
                else if (bvo.isXtreme == 3)
                {
                    doubleCount = OperationActivityDataCenter.doubleEliteWar;
                }
            }
            SetDoubleWar(doubleCount);
        }
        else if (Main.battleType == BattleType.TEAMFIGHTING_BATTLE)
        {
            // Forced to 3 stars. ShowTitle has only armed a timer, so ShowStar reads this value
            // later, from an Update.
            resultMsg.star = 3;

            SetDoubleWar(0);
        }
        else
        {
            SetDoubleWar(0);
        }

        bestSellObj.SetActive(ChargeDataCenter.IsFitToShowBestSellOpen());
    }

    /// <summary>
    /// A count of 2 shows the double tip, 3 shows the triple tip, and any other count hides both.
    /// </summary>
    private void SetDoubleWar(int doubleCount)
    {
        if (doubleCount == 2)
        {
            doubleRewardTip.SetActive(true);
            tripleRewardTip.SetActive(false);
        }
        else if (doubleCount == 3)
        {
            doubleRewardTip.SetActive(false);
            tripleRewardTip.SetActive(true);
        }
        else
        {
            doubleRewardTip.SetActive(false);
            tripleRewardTip.SetActive(false);
        }
    }

    public void ShowTitle()
    {
        titleAnimation.gameObject.SetActive(true);
        titleAnimation.Play(ShowStar);
    }

    public void ShowStar()
    {
        successEffect.gameObject.SetActive(true);

        starAnimation.gameObject.SetActive(true);
        // A result holding exactly one reward, of kind NewCustomAward, skips the currency slots
        // and the grid and shows that reward's count as points.
        if(resultMsg.RewardsList.Count == 1 && 
           resultMsg.RewardsList[0].rewardDataList.Count == 1 &&
           resultMsg.RewardsList[0].rewardDataList[0].rewardKind == (int)EItemType.NewCustomAward)
        {
            starAnimation.Play(resultMsg.star, ShowJifen);
        }else
        {
            starAnimation.Play(resultMsg.star, ShowAwardCtrlArray);
        }
    }

    public void ShowJifen()
    {
        howToGet3StarTip.SetActive(false);
        // Reads the first reward of the first list, which ShowStar has checked exists.
        lblJifen.text = resultMsg.RewardsList[0].rewardDataList[0].rewardCount.ToString();
        jifengObj.SetActive(true);
        ShowBackBtn();
    }

    public void ShowAwardCtrlArray()
    {
        howToGet3StarTip.SetActive(false);

        // Wave 100001 hides the slots, shows its own banner and goes straight to the grid, which
        // for this wave lists every reward.
        if (Main.waveID == 100001)
        {
            newPlayerCopyShow.gameObject.SetActive(true);
            for (int i = 0; i < awardCtrlArray.Length; i++)
            {
                awardCtrlArray[i].gameObject.SetActive(false);
            }
            ShowAwardGrid();
            return ;
        }

        awardCtrlAnimation.gameObject.SetActive(true);
        int count = 0;
        // isArray marks filled slots. Slots fill from 0 upward in list order, so the true entries
        // are always contiguous.
        bool[] isArray = new bool[3];
        if (resultMsg.RewardsList != null && resultMsg.RewardsList.Count > 0)
        {
            foreach (RewardData rd in resultMsg.RewardsList[0].rewardDataList)
            {
                // Only the first reward list is used. Only positive Silver, Diamond, HeroExp or
                // PlayerExp entries go into slots, up to three. For [Silver 100, item, Diamond 5],
                // slots 0 and 1 fill and showCount is 2.
                if (rd.rewardCount > 0 && count < isArray.Length)
                {
                    switch ((EItemType)rd.rewardKind)
                    {
                        case EItemType.Silver:
                        case EItemType.Diamond:
                        case EItemType.HeroExp:
                        case EItemType.PlayerExp:
                            {
                                awardCtrlArray[count].SetInfo(rd.rewardId, rd.rewardKind, rd.rewardCount, null, false);
                                isArray[count] = true;
                                count++;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        for (int i = 0; i < isArray.Length; i++)
        {
            awardCtrlArray[i].gameObject.SetActive(isArray[i]);
        }
        int showCount = 0;
        for (int i = 0; i < isArray.Length; i++)
        {
            if (isArray[i])
            {
                showCount++;
            }
        }

        // With no currency rewards the slot animation is skipped; otherwise its callback continues
        // to the grid.
        if (showCount == 0)
        {
            ShowAwardGrid();
        }
        else
        {
            awardCtrlAnimation.Play(ShowAwardGrid, showCount, true);
        }
    }

    public void ShowAwardGrid()
    {
        awardGridAnimation.gameObject.SetActive(true);

        lblNotGetExtraAward.text = StormLocalization.Get("Pve_Result_No_Extra_Reward");

        List<RewardData> lis = null;
        if (resultMsg.RewardsList != null && resultMsg.RewardsList.Count > 0)
        {
            if (Main.waveID == 100001)
            {
                lis = resultMsg.RewardsList[0].rewardDataList;
            }
            else
            {
                // The four slot kinds are left out of the grid whatever their count, so the grid
                // holds only the other rewards.
                lis = new List<RewardData>();
                foreach (RewardData rd in resultMsg.RewardsList[0].rewardDataList)
                {
                    switch ((EItemType)rd.rewardKind)
                    {
                        case EItemType.Silver:
                        case EItemType.Diamond:
                        case EItemType.HeroExp:
                        case EItemType.PlayerExp:
                            break;
                        default:
                            lis.Add(rd);
                            break;
                    }
                }
            }
            awardGrid.ShowAwards(lis, false, false, 0f);
            // The no-extra-reward label shows when the filtered list is empty, and also when there
            // is no reward list at all.
            lblNotGetExtraAward.gameObject.SetActive(lis.Count == 0);
        }
        else
        {
            lblNotGetExtraAward.gameObject.SetActive(true);
        }

        // Button stage. Team-fight PvE shows the draw button while draws remain, otherwise only
        // back. Elite battles and wave 100001 show only back. An empty grid list shows back and
        // refight at once. Otherwise the grid animation runs first and its callback shows them.
        if (Main.IsInTeamFightingPveBattle())
        {
            howToGet3StarTip.SetActive(false);
            if (TeamFightingDataCenter.GetFightResultMsg.draw > 0)
            {
                drawAwardBtnAnimation.gameObject.SetActive(true);
            }
            else
            {
                ShowOnlyBackBtn();
            }
        }
        else if (Main.battleType == BattleType.ELITE_BATTLE || Main.waveID == 100001)
        {
            ShowOnlyBackBtn();
        }
        else if (lis == null || lis.Count == 0)
        {
            ShowBackBtn();
        }
        else
        {
            awardGridAnimation.Play(ShowBackBtn);
        }
    }

    public void ShowOnlyBackBtn()
    {
        backBtnAnimation.gameObject.SetActive(true);
        isBackBtnShow = true;
        // Centres the back button at x 0, as it is the only button shown.
        backBtn.transform.localPosition = new Vector3(0, backBtn.transform.localPosition.y, 0);
        backBtn.gameObject.SetActive(isBackBtnShow);
        backBtnAnimation.Play(isBackBtnShow, null);
    }

    /// <summary>
    /// The x that ShowBackBtn uses for the back button outside daily battles.
    /// </summary>
    private float xbackBtn = -140;
    public void ShowBackBtn()
    {
        backBtnAnimation.gameObject.SetActive(true);
        // Daily battles centre the back button; other types move it to xbackBtn. Either way the
        // refight animation follows.
        if (Main.battleType == BattleType.DAILY_BATTLE)
        {
            isBackBtnShow = true;
            backBtn.transform.localPosition = new Vector3(0, backBtn.transform.localPosition.y, 0);
        }
        else
        {
            isBackBtnShow = true;
            backBtn.transform.localPosition = new Vector3(xbackBtn, backBtn.transform.localPosition.y, 0);
        }


        backBtn.gameObject.SetActive(isBackBtnShow);
        backBtnAnimation.Play(isBackBtnShow, null);
        ShowRefightBtn();
    }

    public void ShowRefightBtn()
    {
        refightBtnAnimation.gameObject.SetActive(true);
        if (Main.battleType == BattleType.DAILY_BATTLE)
        {
            isContinueBtnShow = false;
        }
        else
        {
            isContinueBtnShow = true;
        }
        refightBtnAnimation.Play(isContinueBtnShow, null);
    }

    public void OnBtnRefightClicked()
    {
        // The panel closes before any scene starts, in every branch.
        UIPanelManagerLocal.instance.ClosePanel("Battle/FbJieSuanUIpanel", false);
        if (Main.waveID == 100001)
        {
            WarCGMessage.CG_War_Start(0, 10101, 1, true);
        }
        else
        {
            // Highest-PvE battles restart their own scene. Other battles go to the level map
            // through Refight and then open the share jump panel.
            if (Main.IsInWarHighestPveBattle())
            {
                Main.StartWarhighestScene();
            }
            else
            {
                Refight();
                ShareDataCenter.ShowShareJumpPanel();
            }
        }
    }

    /// <summary>
    /// Outside team-fight PvE this button returns to the city. Inside it, the button opens the draw
    /// panel while draws remain and otherwise falls back to the lone back button.
    /// </summary>
    public void OnBtnDrawAwardClick()
    {
        if (Main.IsInTeamFightingPveBattle())
        {
            if (TeamFightingDataCenter.GetFightResultMsg.draw > 0)
            {
                UIPanelManagerLocal.instance.OpenPanel("City/TeamFightingDrawPanel");
            }
            else
            {
                ShowOnlyBackBtn();
            }
        }
        else
        {
            Main.StartCityScene();
        }
    }

    /// <summary>
    /// Chooses where the level map opens. Daily battles pass -1 for both waves, elite normal waves
    /// pass their xtremeWave, and nightmare ones their hardWaveID. Other normal waves pass the
    /// current wave, and other battle types start nothing.
    /// </summary>
    private void Refight()
    {
        if (Main.battleType == BattleType.DAILY_BATTLE)
        {
            Main.StartLevelMapScene(-1, -1, false);
        }
        else if (Main.battleType == BattleType.NORMAL_BATTLE)
        {
            BattleNormalSetVO bvo = BattleNormalSetVODataCenter.GetTemplateVO(resultMsg.waveId, true);
            if (EnumCollection.IsElite(bvo))
            {
                Main.StartLevelMapScene(bvo.xtremeWave, bvo.xtremeWave, false);
            }
            else if (EnumCollection.IsNightmare(bvo))
            {
                Main.StartLevelMapScene(bvo.hardWaveID, bvo.hardWaveID, false);
            }
            else
            {
                // Flags the wave panel's more-stars animation only when this wave is the one
                // stored in getMoreStarWaveID.
                FbWaveDetailPanel.showGetMoreStarAnima = BattleFieldDataCenter.getMoreStarWaveID == bvo.waveID;
                Main.StartLevelMapScene(Main.waveID, Main.waveID, false);
            }
        }
    }

    public void OnBtnReturnToCityClicked()
    {
        // Elite battles start the elite copy scene, and then the city scene is started in every
        // case.
        if (Main.battleType == BattleType.ELITE_BATTLE)
        {
            Main.StartEliteCopyScene();
        }
        Main.StartCityScene();

        RedPointManager.GetInstance().NewFunctionOpen(false);
    }
}
