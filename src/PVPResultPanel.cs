/*
 * Shows the end-of-battle result screen for many battle modes from one GC_Grab_Result_Msg. SetData
 * resets the widgets through InitUI, turns the message's status into a win flag and mode flags,
 * and starts a chain of steps in which each animation's completion callback starts the next:
 * title, then award icons, tower stars, award grid, card flip or improvement suggestions, and last
 * the back, refight or continue buttons. Every later step reads the flags set in SetData, so
 * SetData must run first. OnBtnOKClicked clears the stored result and uses the same flags to
 * choose the scene to return to.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PVPResultPanel : UIPanelCtrlBase {
  public static int curClubWarCityStar = 0;
  public GameObject withoutCardObj;
  public GameObject winOBJ, winCardObj, loseOBJ, pvpReportOBJ;
  public UIRecruitShowHero heroGoShow;
  public UIRecruitResultHeroInfo resultHeroInfo;
  public PvpVSInfoCtrl pvpVSInfoCtrl;

  public FbJieSuanWinTitleAnimation winTitleAnimation;
  public GameObject loseTitleObj;
  public FbJieSuanWinAwardArrayAnimation enhanceWaysAnimation;
  public FbJieSuanStarAnimation starAnimation;
  public FbJieSuanCardAnimation cardAnimation;
  public FbJieSuanWinAwardArrayAnimation awardCtrlAnimation;
  public FbJieSuanWinAwardGridAnimation awardGridAnimation;
  public FbJieSuanWinBtnAnimation backBtnAnimation;
  public FbJieSuanWinBtnAnimation refightBtnAnimation;
  public FbJieSuanWinBtnAnimation continueBtnAnimation;
  public UILabel lblPassedPVPCheck;
  // 抢矿PvP
  public UILabel lblPvpGrabMine;
  public UIIconCtrl[] awardCtrlArray = new UIIconCtrl[3];
  public OrnamentPickResultCard[] cardArray = new OrnamentPickResultCard[3];
  public GameObject continueObj;
  public UILabel ornamenDebrisName, grabCost;
  public GameObject goGrabCostGroup;
  public AwardGridCtrl awardGrid;
  public FbEnhanceSuggestCtrl[] suggestions;
  /// <summary>
  /// waitToShowCards lets OnScreenClicked open the card row after the award animation;
  /// hasGotOrnamentDebris comes from the reward icons and hasGotOrnamentDebrisInCard from the card
  /// reward, and both are passed on to the ornament scene.
  /// </summary>
  bool waitToShowCards = false, hasGotOrnamentDebris = false, hasGotOrnamentDebrisInCard = false;
  GC_Grab_Result_Msg battleResult;
  bool isCardOpened;
  /// <summary>
  /// All set from battleResult.status in SetData; one status can set more than one flag, e.g. Win
  /// sets both isWin and isArena, and LookOver sets isWin and isPvpReportValidate.
  /// </summary>
  bool isArena, isGrab, isTower, isWorldBoss, isPVPValidate, isLimitRecruitHeroValidate, isNewLimitRecruitHero, isPvpReportValidate, isWin, isArmyBoss, isPvpGrabMine, isClubWar, isLadderMatch;

  void Start() {
    // Collects the suggestion controls from children, including inactive ones because of the true
    // argument, and replaces any array assigned in the inspector; ShowEnhanceWays iterates this
    // array.
    this.suggestions = base.GetComponentsInChildren<FbEnhanceSuggestCtrl>(true);
  }

  protected override void _OnOpen(params object[] obj) {
    isCardOpened = false;
    // obj[0] must be a bool when present, or the cast throws; only when it is true is the result
    // in PvpDataCenter loaded, otherwise _OnOpen only resets isCardOpened and SetData is not
    // called here.
    bool readStoredResult = (obj != null && obj.Length > 0) ? (bool)obj[0] : false;
    if (readStoredResult == true) {
      // This local hides the field of the same name; SetData stores it into the field.
      var battleResult = PvpDataCenter.pvpBattleResult;
      if (battleResult == null) {
        Debug.LogError("There is no battle resutl");
        return;
      }
      this.SetData(battleResult);
    }
  }

  /// <summary>
  /// Hides every result widget and clears the debris and card flags, so a reused panel does not
  /// keep anything from the previous result.
  /// </summary>
  void InitUI() {
    // 初始化抢矿数据
    this.goGrabCostGroup.SetActive(false);

    for (int i = 0; i < this.awardCtrlArray.Length; i++) {
      this.awardCtrlArray[i].gameObject.SetActive(false);
    }
    for (int i = 0; i < this.cardArray.Length; i++) {
      // Cancels any pending Invoke timers on the award icon controls.
      this.awardCtrlArray[i].CancelInvoke();
    }

    // The layout without cards is the default; ShowCardList switches to winCardObj.
    this.withoutCardObj.gameObject.SetActive(true);
    this.winCardObj.gameObject.SetActive(false);

    this.heroGoShow.gameObject.SetActive(false);
    this.winTitleAnimation.gameObject.SetActive(false);
    this.loseTitleObj.gameObject.SetActive(false);
    this.awardCtrlAnimation.gameObject.SetActive(false);
    this.awardGridAnimation.gameObject.SetActive(false);
    this.starAnimation.gameObject.SetActive(false);
    this.backBtnAnimation.gameObject.SetActive(false);
    this.refightBtnAnimation.gameObject.SetActive(false);
    this.continueBtnAnimation.gameObject.SetActive(false);
    this.cardAnimation.gameObject.SetActive(false);
    this.enhanceWaysAnimation.gameObject.SetActive(false);
    this.lblPassedPVPCheck.gameObject.SetActive(false);
    this.pvpVSInfoCtrl.gameObject.SetActive(false);
    this.pvpReportOBJ.SetActive(false);
    this.hasGotOrnamentDebris = false;
    this.hasGotOrnamentDebrisInCard = false;
    this.waitToShowCards = false;
    this.lblPvpGrabMine.gameObject.SetActive(false);

  }

  public void SetData(GC_Grab_Result_Msg result) {
    this.InitUI();

    this.battleResult = result;
    // LookOver counts as a win and LookOverFallBehind does not; for report views this only decides
    // which side gets the win mark in ShowPVPVSData.
    this.isWin = (battleResult.status == (int)EM_ResultType.Win ||
                       battleResult.status == (int)EM_ResultType.GrabWin ||
                       battleResult.status == (int)EM_ResultType.TowerWin ||
                       battleResult.status == (int)EM_ResultType.WorldBossWin ||
                       battleResult.status == (int)EM_ResultType.PvpValidateWin ||
                       battleResult.status == (int)EM_ResultType.LimitGodHeroAttackWin ||
                       battleResult.status == (int)EM_ResultType.LookOver ||
                       battleResult.status == (int)EM_ResultType.ArmyBossAttackWin ||
                       battleResult.status == (int)EM_ResultType.PvpGrabMineAttackWin ||
                       battleResult.status == (int)EM_ResultType.PvpGrabMineDefenceWin ||
                       battleResult.status == (int)EM_ResultType.ClubFightAttackWin ||
                       battleResult.status == (int)EM_ResultType.NewLimitGodHeroAttackWin ||
                       battleResult.status == (int)EM_ResultType.LadderAttackWin
                       );
    this.isArena = (battleResult.status == (int)EM_ResultType.Lose ||
                    battleResult.status == (int)EM_ResultType.Win);
    this.isGrab = (battleResult.status == (int)EM_ResultType.GrabWin ||
                   battleResult.status == (int)EM_ResultType.GrabLose ||
                   battleResult.status == (int)EM_ResultType.GrabMineWin ||
                   battleResult.status == (int)EM_ResultType.GrabMineLose ||
                  battleResult.status == (int)EM_ResultType.GrabNewHeroFragmentWin);
    this.isTower = (battleResult.status == (int)EM_ResultType.TowerLose ||
                    battleResult.status == (int)EM_ResultType.TowerWin);
    this.isWorldBoss = (battleResult.status == (int)EM_ResultType.WorldBossLose ||
                        battleResult.status == (int)EM_ResultType.WorldBossWin);
    this.isPVPValidate = (battleResult.status == (int)EM_ResultType.PvpValidateLose ||
                      battleResult.status == (int)EM_ResultType.PvpValidateWin);
    this.isLimitRecruitHeroValidate = (battleResult.status == (int)EM_ResultType.LimitGodHeroAttackWin ||
                                        battleResult.status == (int)EM_ResultType.LimitGodHeroAttackLose);
    this.isNewLimitRecruitHero = (battleResult.status == (int)EM_ResultType.NewLimitGodHeroAttackWin ||
                                   battleResult.status == (int)EM_ResultType.NewLimitGodHeroAttackLose);
    this.isPvpReportValidate = (battleResult.status == (int)EM_ResultType.LookOver ||
                           battleResult.status == (int)EM_ResultType.LookOverFallBehind);
    this.isArmyBoss = (battleResult.status == (int)EM_ResultType.ArmyBossAttackWin ||
                       battleResult.status == (int)EM_ResultType.ArmyBossAttackLose);
    this.isPvpGrabMine = (battleResult.status == (int)EM_ResultType.PvpGrabMineAttackWin ||
                          battleResult.status == (int)EM_ResultType.PvpGrabMineDefenceWin ||
                          battleResult.status == (int)EM_ResultType.PvpGrabMineAttackLose ||
                          battleResult.status == (int)EM_ResultType.PvpGrabMineDefenceLose);
    // Side effect on shared static state: the grab-mine data center is told whether this mine
    // battle was won, on attack or on defence.
    GrabMineDataCenter.IsGrabPvpSuccess = (battleResult.status == (int)EM_ResultType.PvpGrabMineAttackWin ||
                                           battleResult.status == (int)EM_ResultType.PvpGrabMineDefenceWin);

    this.isClubWar = (battleResult.status == (int)EM_ResultType.ClubFightAttackWin ||
                          battleResult.status == (int)EM_ResultType.ClubFightAttackLose);
    this.isLadderMatch = (battleResult.status == (int)EM_ResultType.LadderAttackWin ||
                          battleResult.status == (int)EM_ResultType.LadderAttackLose);

    // Report views show neither the win nor the lose root, only the report root.
    this.winOBJ.SetActive((this.isWin && !this.isPvpReportValidate));
    this.loseOBJ.SetActive((!this.isWin && !this.isPvpReportValidate));
    this.pvpReportOBJ.SetActive(this.isPvpReportValidate);
    // Starts the display chain; everything shown after this is driven by animation callbacks and
    // clicks.
    this.ShowLoseOrWinTitle();

    // Each club war win adds one star for the last attacked player; OnBtnOKClicked compares this
    // count with 3.
    if (this.isClubWar && this.isWin) {
      ClubWarDataCenter.lastAttackedPlayerStar++;
    }

    // Hidden here; ShowAwardCtrlArray decides whether it shows.
    this.continueObj.SetActive(false);
  }

  void ShowHeroData() {
    // Builds a display-only HeroData from the template of the hero set in
    // OperationActivityDataCenter and fills both the model view and the info panel.
    HeroData heroData = new HeroData();
    heroData.heroTmpl = HeroTemplateVODataCenter.GetTemplateVO(OperationActivityDataCenter.LimitRecruitHeroId);
    this.heroGoShow.SetData(heroData, true);
    this.resultHeroInfo.SetInfo(heroData.heroTmpl.heroID);
    this.heroGoShow.gameObject.SetActive(true);
  }

  void ShowNewLimitHeroData() {
    HeroData heroData = new HeroData();
    heroData.heroTmpl = HeroTemplateVODataCenter.GetTemplateVO(LimitGodHeroDataCenter.newLimitRecruitHeroId);
    this.heroGoShow.SetData(heroData, true);
    this.resultHeroInfo.SetInfo(heroData.heroTmpl.heroID);
    this.heroGoShow.gameObject.SetActive(false);
  }

  void ShowPVPVSData() {
    // isWin decides which side gets the win mark.
    this.pvpVSInfoCtrl.SetData(isWin);
    this.pvpVSInfoCtrl.gameObject.SetActive(true);
  }

  /// <summary>
  /// Picks the first step of the chain: report views show only the versus panel; wins play the
  /// title animation with a mode-specific callback; losses show the static lose title and go
  /// straight to the next step.
  /// </summary>
  public void ShowLoseOrWinTitle() {
    if (this.isPvpReportValidate) {
      this.ShowPVPVSData();
      return;
    }
    if (this.isWin) {
      this.winTitleAnimation.gameObject.SetActive(true);
      // These modes go on to the reward icons once the title animation ends.
      if (this.isGrab || this.isArena || this.isArmyBoss || this.isPvpGrabMine || this.isClubWar || this.isLadderMatch) {
        this.winTitleAnimation.Play(this.ShowAwardCtrlArray);
      }
      else if (this.isTower) {
        // Tower wins show stars first, then the award grid.
        this.winTitleAnimation.Play(this.ShowStarAnimation);
      }
      else if (this.isWorldBoss) {
        this.winTitleAnimation.Play(this.ShowAwardGrid);
      }
      else if (this.isPVPValidate) {
        this.lblPassedPVPCheck.text = StormLocalization.Get("openPvPCheckWin");
        this.lblPassedPVPCheck.gameObject.SetActive(true);
        // Validation wins show a localized pass message and skip rewards.
        this.winTitleAnimation.Play(this.ShowBackBtn);
      }
      else if (this.isLimitRecruitHeroValidate) {
        this.winTitleAnimation.Play(this.ShowBackBtn);
        // The hero display is filled at once, while the title is still animating, and not in its
        // callback.
        this.ShowHeroData();
      }
      else if (this.isNewLimitRecruitHero) {
        this.winTitleAnimation.Play(this.ShowBackBtn);
        this.ShowNewLimitHeroData();
      }
    }
    else {
      // The lose title has no animation, so the next step is called directly.
      this.loseTitleObj.gameObject.SetActive(true);
      if (this.isPVPValidate) {
        this.lblPassedPVPCheck.text = StormLocalization.Get("openPvPCheckLose");
        this.lblPassedPVPCheck.gameObject.SetActive(true);
        this.ShowBackBtn();
      }
      else if (this.isPvpGrabMine) {
        this.lblPvpGrabMine.text = StormLocalization.Get("Grabmine_PvPCheckLose");
        this.lblPvpGrabMine.gameObject.SetActive(true);
        this.ShowBackBtn();
      }
      else if (this.isLimitRecruitHeroValidate || this.isNewLimitRecruitHero) {
        this.ShowBackBtn();
      }
      else {
        // Any other loss, arena or grab for example, shows its rewards and then the improvement
        // suggestions.
        this.ShowAwardCtrlArray();
      }
    }
  }

  public void ShowStarAnimation() {
    this.starAnimation.gameObject.SetActive(true);
    // challengeDifficulty from the tower data is passed to the star animation, which then calls
    // ShowAwardGrid.
    this.starAnimation.Play(InfiniteTowerDataCenter.challengeDifficulty, this.ShowAwardGrid);
  }

  /// <summary>
  /// Fills at most three reward icons from the first reward group, tracks filled slots in arr,
  /// records whether the target ornament debris was won, and then picks the next step from the win
  /// and mode flags.
  /// </summary>
  public void ShowAwardCtrlArray() {
    // The tap-to-continue hint is hidden for army boss and ladder results.
    this.continueObj.SetActive(!(isArmyBoss || isLadderMatch));
    bool[] arr = new bool[] { false, false, false };
    // Only rewardsList[0] is read; further groups are ignored.
    if (this.battleResult.rewardsList.Count > 0) {
      List<RewardData> dataList = this.battleResult.rewardsList[0].rewardDataList;

      // 天梯赛输扣分显示
      this.LadderMatchLoseMinusIntegral(dataList);

      // Bounded by both lengths: with five rewards only the first three show, and a ladder loss
      // entry inserted above takes slot 0.
      for (int i = 0; i < dataList.Count && i < this.awardCtrlArray.Length; i++) {
        RewardData rewardData = dataList[i];
        // A reward counts as the target debris only in grab mode, with kind ornamentDebris and the
        // same ornament id as OrnamentDataCenter.curQiangDuoSPItemVO.
        if (this.isGrab && rewardData.rewardKind == (int)EM_ResultKind.ornamentDebris && OrnamentDataCenter.curQiangDuoSPItemVO != null && rewardData.rewardId == OrnamentDataCenter.curQiangDuoSPItemVO.ornamentsID) {
          this.hasGotOrnamentDebris = true;
        }

        this.awardCtrlArray[i].gameObject.SetActive(true);
        this.awardCtrlArray[i].SetInfo(rewardData.rewardId, rewardData.rewardKind, rewardData.rewardCount);
        arr[i] = true;
      }

      if (this.isWin) {
        CardTemplateVO templateVO = null;
        // A card id above zero means a card reward; its template is checked to see whether the
        // card holds the target ornament debris.
        int id = this.battleResult.rewardsList[0].cardId;
        if (id > 0)
          templateVO = CardTemplateVODataCenter.GetTemplateVO(id);

        if (this.isGrab && templateVO != null && templateVO.itmeType == (int)EM_ResultKind.ornamentDebris) {
          OrnamentsTemplateVO otv = OrnamentsTemplateVODataCenter.GetTemplateVO(templateVO.itmeID);
          if (otv != null && OrnamentDataCenter.curQiangDuoSPItemVO != null && otv.ornamentsID == OrnamentDataCenter.curQiangDuoSPItemVO.ornamentsID) {
            this.hasGotOrnamentDebrisInCard = true;
          }
        }
      }
    }

    // Applies arr to all three slots, so with two rewards slot 2 is hidden.
    for (int i = 0; i < arr.Length; i++) {
      this.awardCtrlArray[i].gameObject.SetActive(arr[i]);
    }

    // The text depends only on hasGotOrnamentDebris, not on the card; the ornament name is wrapped
    // in its grade colour tag and closed with "[-]".
    if (OrnamentDataCenter.curQiangDuoSPItemVO != null) {
      if (this.hasGotOrnamentDebris) {
        this.ornamenDebrisName.text = string.Format(StormLocalization.Get("Ornament_Get_Suipian"), string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(OrnamentDataCenter.curQiangDuoSPItemVO.grade), StormLocalization.Get(OrnamentDataCenter.curQiangDuoSPItemVO.nameID)));
      }
      else {
        this.ornamenDebrisName.text = string.Format(StormLocalization.Get("Ornament_Not_Get_Suipian"), string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(OrnamentDataCenter.curQiangDuoSPItemVO.grade), StormLocalization.Get(OrnamentDataCenter.curQiangDuoSPItemVO.nameID)));
      }
    }

    // 抢夺显示体力消耗，另外名称奖励是重叠的，所以看情况显示
    if (this.isGrab) {
      // Grab results show the energy cost from constant data, and the debris text, which overlaps
      // the reward names.
      this.goGrabCostGroup.SetActive(true);
      this.grabCost.text = StaticDataCenter.GetConstVO().energyConsumption.ToString();
      this.ornamenDebrisName.gameObject.SetActive(true);
    }
    else {
      this.goGrabCostGroup.SetActive(false);
      this.ornamenDebrisName.gameObject.SetActive(false);
    }

    // count is the number of filled slots, 0 to 3, and decides whether the award animation plays.
    int count = 0;
    for (int i = 0; i < arr.Length; i++) {
      if (arr[i])
        count++;
    }
    if (this.isWin) {
      // With rewards the award animation plays; army boss then moves on to the buttons, while grab
      // and arena wait for a screen tap to show the cards. With no rewards the cards show at once.
      if (this.isGrab || this.isArena || this.isArmyBoss) {
        if (count > 0) {
          this.awardCtrlAnimation.gameObject.SetActive(true);
          if (this.isArmyBoss)
            this.awardCtrlAnimation.Play(this.ShowBackBtn, count);
          else
            this.awardCtrlAnimation.Play(null, count);
        }
        else {
          this.ShowCardList();
        }
        this.waitToShowCards = !this.isArmyBoss;
      }
      else if (this.isPvpGrabMine) {
        // Mine battle wins show the win text only together with rewards; without rewards the
        // buttons show at once.
        if (count > 0) {
          this.lblPvpGrabMine.text = StormLocalization.Get("Grabmine_PvPCheckWin");
          this.lblPvpGrabMine.gameObject.SetActive(true);
          this.awardCtrlAnimation.gameObject.SetActive(true);
          this.awardCtrlAnimation.Play(this.ShowBackBtn, count);
        }
        else {
          this.ShowBackBtn();
          return;
        }
      }
      else if (this.isClubWar || this.isLadderMatch) {
        if (count > 0) {
          this.awardCtrlAnimation.gameObject.SetActive(true);
          this.awardCtrlAnimation.Play(this.ShowBackBtn, count);
        }
        else {
          this.ShowBackBtn();
          return;
        }
      }
    }
    else {
      // Losses end with the improvement suggestions, after the award animation when there are
      // rewards.
      if (count > 0) {
        this.awardCtrlAnimation.gameObject.SetActive(true);
        this.awardCtrlAnimation.Play(this.ShowEnhanceWays, count);
      }
      else {
        this.ShowEnhanceWays();
      }
    }
  }

  // 天梯赛输扣分显示
  void LadderMatchLoseMinusIntegral(List<RewardData> rewardList)
  {
    // A negative result on a ladder loss means points were lost; it is inserted as a pseudo-reward
    // of kind LadderMatchIntegral at index 0 of the message's own list, e.g. result -15 shows as
    // the first icon with count -15.
    if (isLadderMatch && battleResult.result < 0)
    {
      RewardData loseMinusRewardData = new RewardData();
      loseMinusRewardData.rewardId = 0;
      loseMinusRewardData.rewardKind = (int)EM_ResultKind.LadderMatchIntegral;
      loseMinusRewardData.rewardCount = battleResult.result;
      rewardList.Insert(0, loseMinusRewardData);
    }
  }

  public void ShowEnhanceWays() {
    // Each suggestion refreshes its open state before the group is shown.
    for (int i = 0; i < this.suggestions.Length; i++) {
      this.suggestions[i].GetAndSetOpenState();
    }
    this.enhanceWaysAnimation.gameObject.SetActive(true);
    // The suggestion animation ends by calling ShowBackBtn.
    this.enhanceWaysAnimation.Play(this.ShowBackBtn, 4, false);
  }

  public void ShowAwardGrid() {
    this.awardGridAnimation.gameObject.SetActive(true);
    // Copies the first group's rewards into a new list for the grid; the grid animation plays and
    // leads to the buttons even when there are no rewards.
    if (this.battleResult.rewardsList != null && this.battleResult.rewardsList.Count > 0) {
      List<RewardData> dataList = new List<RewardData>();
      foreach (var r in this.battleResult.rewardsList[0].rewardDataList) {
        dataList.Add(r);
      }
      this.awardGrid.ShowAwards(dataList);
    }
    this.awardGridAnimation.Play(this.ShowBackBtn);
  }

  /// <summary>
  /// Switches to the card layout, resets each card and registers "OpenCard" on this object as the
  /// handler that receives the picked card; the buttons show at once and waitToShowCards is
  /// cleared.
  /// </summary>
  public void ShowCardList() {
    this.withoutCardObj.SetActive(false);
    this.winCardObj.gameObject.SetActive(true);
    this.cardAnimation.gameObject.SetActive(true);
    foreach (OrnamentPickResultCard card in this.cardArray) {
      card.InitUI();
      card.SetMsgAndHandler(this.gameObject, "OpenCard");
    }

    this.ShowBackBtn();

    this.waitToShowCards = false;
  }

  /// <summary>
  /// Club war always offers refight, with continue after a win and back after a loss; other modes
  /// show back and refight.
  /// </summary>
  public void ShowBackBtn() {
    if (isClubWar) {
      this.refightBtnAnimation.Play(true, null);
      if (isWin) {
        this.continueBtnAnimation.Play(true, null);
      } else {
        this.backBtnAnimation.Play(true, null);
      }
    } else {
      this.backBtnAnimation.Play(true, null);
      this.refightBtnAnimation.Play(true, null);
    }
  }

  /// <summary>
  /// Restarts the PVP level and closes this panel.
  /// </summary>
  public void OnBtnReplayClicked() {
    LevelManagerPVP.instance.Replay();
    UIPanelManagerLocal.instance.ClosePanel("Battle/PVPResultPanel");
  }

  public void OnBtnOKClicked() {
    // Cleared first, so reopening with readStoredResult afterwards logs an error instead of
    // showing this result again.
    PvpDataCenter.pvpBattleResult = null;

    // If the cards are shown but none was opened, one is opened automatically and OnBtnOKClicked
    // runs again 1.5 s later; by then isCardOpened is true, so this branch is skipped.
    if (this.isWin && !this.isCardOpened && this.cardAnimation.gameObject.activeSelf) {
      int a = UnityEngine.Random.Range(1, this.cardArray.Length);
      this.AutoOpenCard(this.cardArray[a]);
      return;
    }

    // A club war win that leaves the last attacked player below 3 stars asks for confirmation in a
    // notice, and only its callback closes the panel and returns to the club war battle panel.
    if (this.isWin && isClubWar && ClubWarDataCenter.lastAttackedPlayerStar < 3) {
      MUtils.ShowNotice(StormLocalization.Get("ClubWar_JieSuanTip"), () => {
        this.CloseClick();
        Main.SetChangeScenePanel("Club/ClubWarMainBattlePanel");
        Main.StartClubScene();
      });
      return;
    }

    this.CloseClick();
    // The first matching mode flag picks the return scene; grab passes whether the target debris
    // was won as an icon or in the card.
    if (this.isGrab)
      Main.StartOrnamentScene(true, this.hasGotOrnamentDebris || this.hasGotOrnamentDebrisInCard);
    else if (this.isArena)
      Main.StartArenaScene();
    else if (this.isWorldBoss) {
      Main.SetChangeScenePanel("City/WorldBossUIPanel");
      Main.StartCityScene();
    }
    else if (this.isTower)
      Main.StartTowerScene();
    else if (this.isPVPValidate) {
      // Integer division picks the battle type: wave 10005 gives 10005 / 100 = 100, so BigBoss;
      // wave 1005 gives 10, so Normal.
      Main.battleType = BattleFieldDataCenter.CurPVPCheckWaveID / 100 == 100 ? BattleType.BigBoss : BattleType.Normal;
      Main.StartLevelMapScene(BattleFieldDataCenter.CurPVPCheckWaveID, BattleFieldDataCenter.CurPVPCheckWaveID, false);
    }
    else if (this.isLimitRecruitHeroValidate) {
      Main.SetChangeScenePanel("City/UILimitRecruitPanel");
      Main.StartCityScene();
    }
    else if (this.isNewLimitRecruitHero) {
      Main.SetChangeScenePanel("City/OperationLimitGodHeroPanel");
      Main.StartCityScene();
    }
    else if (this.isPvpReportValidate) {
      // Report views return to the competition panel or the club war panel, depending on which
      // record flag is set, and clear that flag; otherwise they go to the mail panel.
      if (CompetitionDataCenter.isInPvpRecordShow) {
        CompetitionDataCenter.isInPvpRecordShow = false;
        Main.SetChangeScenePanel("Competition/CompetitionPanel", CompetitionDataCenter.reviewbackTab);
        Main.StartCityScene();
      }
      else if (ClubWarDataCenter.isInPvpRecordShow) {
        ClubWarDataCenter.isInPvpRecordShow = false;
        Main.SetChangeScenePanel("Club/ClubWarMainPanel");
        Main.StartClubScene();
      }
      else {
        Main.SetChangeScenePanel("City/MailPanel");
        Main.StartCityScene();
      }

    }
    else if (this.isArmyBoss) {
      Main.StartArmyBossScene();
    }
    else if (this.isPvpGrabMine) {
      // PVP抢矿战斗结束后，设置界面跳转
      Main.SetChangeScenePanel("City/GrabMinePanle", GrabMineDataCenter.CurrentPageNum, GrabMineDataCenter.CurrentAreaNum);
      Main.StartCityScene();
    } else if (this.isClubWar) {
      Main.SetChangeScenePanel("Club/ClubWarMainBattlePanel");
      Main.StartClubScene();
    } else if (this.isLadderMatch) {
      Main.StartLadderMatchScene();
    }
    else {
      Main.StartCityScene();
    }
  }

  /// <summary>
  /// Only club war uses this button: it sends a new fight request against the last attacked player
  /// and then releases the PVP level.
  /// </summary>
  public void OnContinueBtnClicked() {
    if (isClubWar) {
      ClubfightCGMessage.CG_Club_Fight_battle(ClubWarDataCenter.lastAttackedPlayerKey, 1, true);
      LevelManagerPVP.instance.Release(false);
    }
  }

  public void OnScreenClicked() {
    // Taps show the cards only on a win and only while waitToShowCards is set by the award step.
    if (this.isWin && this.waitToShowCards) {
      this.ShowCardList();
    }
  }

  /// <summary>
  /// Stops pending reveal coroutines on every card, then shows the real card id from the result on
  /// the picked card (1 when there is none) and weighted random ids on the others.
  /// </summary>
  void OpenCard(OrnamentPickResultCard card) {
    foreach (OrnamentPickResultCard c in this.cardArray) {
      c.StopCoroutineToShowCardInfo();
    }

    foreach (OrnamentPickResultCard c in this.cardArray) {
      if (card.index == c.index) {
        if (this.battleResult.rewardsList != null && this.battleResult.rewardsList.Count > 0 && this.battleResult.rewardsList[0].cardId != 0)
          c.OpenCard(this.battleResult.rewardsList[0].cardId, 0f);
        else
          c.OpenCard(1, 0f);
      }
      else {
        int cardId = StaticDataCenter.GetRandomCardIDByWeight();
        c.OpenCard(cardId, 1f);
      }
    }
    // Marks the pick as done, so OnBtnOKClicked leaves the panel next time instead of opening a
    // card.
    this.isCardOpened = true;
  }

  void AutoOpenCard(OrnamentPickResultCard card) {
    this.OpenCard(card);
    // Invoke calls by method name, so the string must match OnBtnOKClicked.
    this.Invoke("OnBtnOKClicked", 1.5f);
  }

}
