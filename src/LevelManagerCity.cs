/*
 * Drives the main city scene and the PVP city scene: it picks background music, opens the city
 * panels, restores the saved camera position and sends the requests that fill red-point and popup
 * data. StartLevel registers three data callbacks with DynamicDataCenter, and Release removes
 * them. The callbacks run in a chain: ad-figure data opens the ad panel or requests sign-in data,
 * and that data can open the sign-in panel. Building taps go through the base class to
 * OnBuildingFunctionCall, which checks that the function is available and then maps each building
 * to a panel or a server request. Most steps check Main.IsInCity, so the same manager does less
 * work when the scene is not the city proper.
 */
using UnityEngine;

public class LevelManagerCity : LevelManagerBase
{
    public const float BACKGROUND_SCALE = 0.1f;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null outside this component's lifetime.
    /// </summary>
    public static LevelManagerCity instance = null;

    /// <summary>
    /// Returned by StartLevelOver. StartLevel sets it to false on the city path and to true
    /// otherwise.
    /// </summary>
    public bool isStartLevelOver;

    public static int newHaremHeroId = -1;

    void Awake()
    {
        instance = this;

	}

    void OnDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// Releases the local panel manager only when an instance exists.
    /// </summary>
    public override void InitUIPanel()
    {
        if (UIPanelManagerLocal.instance != null)
        {
            UIPanelManagerLocal.Release();
        }
    }

    /// <summary>
    /// Base release runs first, then display models are released. The three RemoveCallBack calls
    /// match the RequestData registrations in StartLevel and ShowAdvAndSignByOrder.
    /// </summary>
    public override void Release(bool half = false)
    {
        base.Release(half);

        if (DisplayModelManager.instance)
        {
            DisplayModelManager.Release();
        }
        DynamicDataCenter.RemoveCallBack(EmDataType.SignInData, CheckIfOpenSignInPanel);
        DynamicDataCenter.RemoveCallBack(EmDataType.Get_AdvFigure, ShowAdvAndSignByOrder);
        DynamicDataCenter.RemoveCallBack(EmDataType.OperationShowStageGift, ShowStageGift);
    }

   /// <summary>
   /// Steps run in a fixed order. Music and city panels come first, then pending dialogue,
   /// red-point requests and the guide event. The guide event can cancel the camera restore that
   /// follows it. Data requests whose callbacks may open popups come last.
   /// </summary>
   public override void StartLevel()
    {
        // The PVP city and the normal city get different looping background tracks.
        if (Main.IsInPVPCity())
        {
            AudioMgr.PlayBackGround(100005, true);
        }
        else
        {
            AudioMgr.PlayBackGround(100004, true);
        }
        if (Main.IsInCity())
        {
            // Only the city proper opens its two main panels. Any other scene handled here reports
            // start-over at once.
            isStartLevelOver = false;
            UIPanelManagerLocal.instance.OpenPanel("City/MainCityUIPanel");
            UIPanelManagerLocal.instance.OpenPanel("City/SceneUIPanelCity");
           

            // Only when arriving straight from login: the blur on the main camera is turned off
            // and its focus animation plays. Either component may be missing.
            if(Camera.main != null &&  Main.prevState==GameState.GS_LOGIN) 
            {
               
                 BlurOptimizedMore blur = Camera.main.GetComponent<BlurOptimizedMore>();
                    if(blur != null)
                    {
                        blur.enabled = false;
                    }  
                ScreenAdaption sc = Camera.main.GetComponent<ScreenAdaption>();
                    if(sc != null)
                    {
                      sc.PlayFocusAnimation(); 
                    }

            }		
            // The bind-account notice needs three things: isYKLogin is set, the notice has never
            // been opened, and the role level has reached the configured bindAccountRoleLev.
            if (LevelManagerLogin.isYKLogin && !LevelManagerLogin.everOpendBindAccountPanel &&
                RoleDataCenter.roleInfoData.roleInfoBean.lv >= StaticDataCenter.GetConstVO().bindAccountRoleLev)
            {

                UIPanelManagerGlobal.instance.OpenPanel("Global/GuestBindNoticeInGame");
            }
        }
        else
        {
            isStartLevelOver = true;
        }
        // A positive waveOpenDlg is a pending dialogue. Resetting it to -1 after playing makes it
        // play only once.
        if (DialogueLogic.waveOpenDlg > 0)
        {
            DialogueLogic.PlayDialog(DialogueLogic.waveOpenDlg);
            DialogueLogic.waveOpenDlg = -1;
        }

        CheckRedPoint();

        // The level-up flag survives only when maxWave has reached lvupbanlevel and the player is
        // not returning from an arena PVP fight. Example: maxWave 30 and lvupbanlevel 50 clears
        // it. maxWave 60 after arena clears it. maxWave 60 after any other fight keeps it.
        if (RoleDataCenter.isShowLevelUpPanel)
        {
            bool isMaxLevel = RoleDataCenter.roleInfoData.roleWarBean.maxWave >= StaticDataCenter.GetConstVO().lvupbanlevel;
            bool isFromArena = Main.prevState == GameState.GS_BATTLE_PVP && PvpDataCenter.pvpType == EmPVPType.Arena;
            if (!isMaxLevel || isFromArena)
            {
                RoleDataCenter.isShowLevelUpPanel = false;
            }
        }

        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.EnterCity, 0);

        // Setting w to 0 also turns off the camera restore below, because that restore needs w >
        // 0.
        if (BeginnersGuideLogic.HasNewFunctionTipToShow()) // 引导提示打开的功能，取消进入场景时显示
        {
            Main.CancelChangeScenePanel();
            Main.preMainCityCameraPos.w = 0;
        }
        // preMainCityCameraPos packs a saved camera position into x, y, z. A positive w marks it
        // as valid.
        if (Main.IsInCity() && Main.preMainCityCameraPos.w > 0)
        {
            Vector4 cameraPos = Main.preMainCityCameraPos;
            if (UIScreenBackgroundDrag.instance != null)
            {
                UIScreenBackgroundDrag.instance.SetCameraPos(new Vector3(cameraPos.x, cameraPos.y, cameraPos.z));
            }
        }
        // The ad panel opens only when hideInReview is set and the current state is exactly
        // GS_CITY.
        if (FunctionOpenMgr.hideInReview && Main.curState == GameState.GS_CITY)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/AdPanel");
        }
        // ShowAdvAndSignByOrder runs when the ad-figure data arrives. It may go on to request
        // sign-in data.
        DynamicDataCenter.RequestData(EmDataType.Get_AdvFigure, ShowAdvAndSignByOrder, true);

        // Red-point messages are skipped on the first city entry after login.
        if (Main.prevState != GameState.GS_LOGIN)
        {
            RedpointCGMessage.CG_Red_Point();
        }
        if (Main.IsInCity())
        {
            // Donation data is requested only for a role that belongs to a club (clubId > 0) and
            // whose club has function 11 open.
            if (RoleDataCenter.roleInfoData.roleInfoBean.clubId > 0 && ClubDataCenter.IsClubFunctionOpened(11) )
            {
                ClubCGMessage.CG_Show_DonateData();
            }

            // Needs function 120 both opened for the role and not switched off by GM.
            if (RoleDataCenter.IsFunctionOpened(FunctionID.FunctionID_120) && !FunctionOpenMgr.CheckFunctionOffByGM(120)) 
            {
                TeamServerCGMessage.CG_Show_Open_Level();
            }
        }
        // ShowStageGift gets the server's stage-gift message as its first parameter.
        DynamicDataCenter.RequestData(EmDataType.OperationShowStageGift, ShowStageGift, true);

    }
    /// <summary>
    /// Quits unless the player is in the city and a payload came with the call. The payload in
    /// paras[0] is treated as a GC_Show_SeckillGift_Detail_Msg. The panel opens only when the guide
    /// is finished, the activity is open, function 117 is opened, the seckill gift is not finished
    /// and msg.isShow is 1.
    /// </summary>
    private void ShowStageGift(params object[] paras)
    {
        if (!Main.IsInCity())
        {
            return;
        }
        if (paras.Length < 1)
        {
            return;
        }
        bool isNewcomerGuideFinish = BeginnersGuideLogic.IsBeginnersGuideFinished();
        if (isNewcomerGuideFinish && OperationActivityDataCenter.IsActivityOpen(ActivityType.STAGEGIFT) && RoleDataCenter.IsFunctionOpened(FunctionID.FunctionID_117) && OperationActivityDataCenter.IsSeckillGiftFinish() == false)
        {
            GC_Show_SeckillGift_Detail_Msg msg = (GC_Show_SeckillGift_Detail_Msg)paras[0];
            if (msg.isShow == 1)
            {
                UIPanelManagerLocal.instance.OpenPanel("City/OperationSecondsKillPanel", msg);
            }           
        }
    }

    /// <summary>
    /// Acts only right after login with the beginner guide finished. If any ad texts exist, the ad
    /// panel opens. Otherwise sign-in data is requested and CheckIfOpenSignInPanel handles it. So
    /// at most one of the two popups starts from this call.
    /// </summary>
    private void ShowAdvAndSignByOrder(params object[] paras)
    {
        if (!Main.IsInCity())
        {
            return;
        }
        bool isNewcomerGuideFinish = BeginnersGuideLogic.IsBeginnersGuideFinished();
        if (isNewcomerGuideFinish && Main.prevState == GameState.GS_LOGIN)
        {
            if (ActivitydataCenter.GetTextIdByOrder().Count > 0)
            {
                UIPanelManagerLocal.instance.OpenPanel("City/AdvActivityPanel");
            }
            else
            {
                DynamicDataCenter.RequestData(EmDataType.SignInData, CheckIfOpenSignInPanel, true);
            }
        }
    }
    /// <summary>
    /// An empty sign-in list means there is nothing to show. Otherwise the sign-in panel opens,
    /// through OpenPanelIndependent, only if today's sign-in has not been done.
    /// </summary>
    private void CheckIfOpenSignInPanel(params object[] paras)
    {
        if (SignInLogic.signInDataList.Count == 0)
        {
            return;
        }
        if (!SignInLogic.IsTodaySignIned())
        {
            UIPanelManagerLocal.instance.OpenPanelIndependent("City/SignInPanel");
        }
    }

    public override bool StartLevelOver()
    {
        return isStartLevelOver;
    }

    /// <summary>
    /// Each request goes out only when its function is opened for the role. The physical countdown
    /// request is the one sent every time.
    /// </summary>
    private void CheckRedPoint()
    {
        if (RoleDataCenter.IsFunctionOpened(FunctionID.FunctionID_12))
        {
            ArenaDataCenter.RequestArenaList(false);
        }

        if (RoleDataCenter.IsFunctionOpened(FunctionID.FunctionID_5))
        {
            SignInCGMessage.CG_Show_SignIn();
        }
        if (RoleDataCenter.IsFunctionOpened(FunctionID.FunctionID_3))
        {
            RecruitCGMessage.CG_Show_Recruit();
        }
        if (RoleDataCenter.IsFunctionOpened(FunctionID.FunctionID_27))
        {
            MysteryShopCGMessage.CG_Show_MysteryShop();
        }
        if (RoleDataCenter.IsFunctionOpened(FunctionID.FunctionID_29))
        {
            ClimbCGMessage.CG_Get_ClimbInfo();
        }
        if (RoleDataCenter.IsFunctionOpened(FunctionID.FunctionID_30))
        {
            BossCGMessage.CG_Get_BossList();
        }
        if (RoleDataCenter.IsFunctionOpened(FunctionID.FunctionID_22))
        {
            WarDailyCGMessage.CG_WarDaily_ChallengeTimes(DailyInstanceDataCenter.GetCurrentInstanceType());
        }
        if (RoleDataCenter.IsFunctionOpened(FunctionID.FunctionID_23))
        {
            LotteryCGMessage.CG_Show_Lottery();
        }
        PhysicalCGMessage.CG_Get_Count_Down(0);
        if (RoleDataCenter.IsFunctionOpened(FunctionID.FunctionID_25))
        {
            LevelupfundCGMessage.CG_Show_LevelUpFund();
        }
        if (RoleDataCenter.IsFunctionOpened(FunctionID.FunctionID_23))
        {
            LotteryCGMessage.CG_Show_Lottery();
        }


    }

    /// <summary>
    /// Three checks run before the building switch. Function 132 is ignored, GM-disabled functions
    /// are ignored, and functions not yet opened for the role stop here through
    /// IsFunctionOpenedAndShowTips.
    /// </summary>
    protected override void OnBuildingFunctionCall(EmBuildingName buildingName, int functionID)
    {
        if (functionID == FunctionID.FunctionID_132)
        {
            return;
        }
        if (FunctionOpenMgr.CheckFunctionOffByGM(functionID)) 
        {
            return;
        }
        if (!RoleDataCenter.IsFunctionOpenedAndShowTips(functionID, false)) 
        {
            return;
        }
        switch (buildingName)
        {
            case EmBuildingName.None:
                break;
            case EmBuildingName.CityInstanceEntrance:
                UIPanelManagerLocal.instance.OpenPanel("City/UIFbLevelPanel");
                break;
            case EmBuildingName.CityArena:
                // The arena building opens the ladder match panel only when the ladder match is
                // open. Otherwise it shows a localized text popup.
                if (LadderDataCenter.IsCheckLadderMatchOpen())
                {
                    UIPanelManagerLocal.instance.OpenPanel("City/UILadderMatchPanel");
                }
				else 
				{
					UIPopTipsManager.PopText(StormLocalization.Get("LadderMatch_DontOpen"),true,"ffffff");
				}
				
                break;
            case EmBuildingName.CityKunLunMirror:
                UIPanelManagerLocal.instance.OpenPanel("City/DailyInstance");
                break;
            case EmBuildingName.CityLunHuiFurnase:
                UIPanelManagerLocal.instance.OpenPanel("City/RetrievePanel");
                break;
            case EmBuildingName.CityGrabField:
                UIPanelManagerLocal.instance.OpenPanel("City/OrnamentPickPanel");
                break;
            case EmBuildingName.CityShop:
                UIPanelManagerLocal.instance.OpenPanel("City/OrnamentPickPanel");
                break;
            case EmBuildingName.CityMysteriousShop:
                UIPanelManagerLocal.instance.OpenPanel("City/CombineShopPanel", CombineShopType.MYSTERSHOP);
                break;
            case EmBuildingName.CityInfiniteTower:
                UIPanelManagerLocal.instance.OpenPanel("City/CompetitiveEntranceUIpanel", 1);
                break;
            case EmBuildingName.CityMailOffice:
                UIPanelManagerLocal.instance.OpenPanel("City/MailPanel");
                break;
            case EmBuildingName.CityGuillotineForMonsters:
                UIPanelManagerLocal.instance.OpenPanel("City/WorldBossUIPanel");
                break;
            case EmBuildingName.CityLookForFairy:
                UIPanelManagerLocal.instance.OpenPanel("City/TreasureUIPanel");
                break;
            // Sends a club ID request instead of opening a panel here.
            case EmBuildingName.CityClub:
                ClubCGMessage.CG_Get_Club_Id();
                break;
            case EmBuildingName.CityHarem:
                UIPanelManagerLocal.instance.OpenPanel("Harem/HaremPanel");
                break;
            // Does nothing unless the black market flag is set. When it is set, the combined shop
            // opens on its black-market page.
            case EmBuildingName.CityBlackMarketTip:
                if (RoleDataCenter.isOpenBlackMarket)
                {
                    UIPanelManagerLocal.instance.OpenPanel("City/CombineShopPanel", CombineShopType.MYSTERSHOP, CombineShopMysteryType.BLACKMARKET);
                }
                break;
            // Passes the current hang-up waveId so the level panel opens at that wave.
            case EmBuildingName.CityInstance:
                UIPanelManagerLocal.instance.OpenPanel("City/UIFbLevelPanel", HangUpDataCenter.getInstance().waveId);
                break;
            case EmBuildingName.CityGodClub:
                UIPanelManagerLocal.instance.OpenPanel("City/RecruitUIpanel");
                break;
            case EmBuildingName.CityCreationArray:
                UIPanelManagerLocal.instance.OpenPanel("City/HeroCompoundPanel");
                break;
            case EmBuildingName.CityTreeOfProphet:
                UIPanelManagerLocal.instance.OpenPanel("City/DirectionalRecruitEntranceUIpanel");
                break;
            case EmBuildingName.CitySmithy:
                UIPanelManagerLocal.instance.OpenPanel("City/EquipmentBuildPanel");
                break;
			 case EmBuildingName.CityDailyInstance:
                UIPanelManagerLocal.instance.OpenPanel("City/CompetitiveEntranceUIpanel", 1);
                break;
        }
    }
}
