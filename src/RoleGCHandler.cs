/// <summary>
/// 游戏界面(城市、战斗通用)
/// </summary>
public class RoleGCHandler
{
    public RoleGCHandler()
    {
    }

    public static void GC_Aync_Request(GC_Aync_Request_Msg msg)
    {
        // The reply is handed to NetService.RemoveRequestBeanFromList.
        NetService.RemoveRequestBeanFromList(msg);
    }

    /// <summary>
    /// 查询角色详细信息
    /// </summary>
    public static void GC_Loading_Role(GC_Loading_Role_Msg msg)
    {
        RoleDataCenter.SetRoleInfo(msg);
        // Setup info is requested only after the role info is stored.
        SetUpInfoManager.GetInstance().RequestSetupInfo();
    }

    /// <summary>
    /// 改变角色基础信息
    /// </summary>
    public static void GC_Update_Role(GC_Update_Role_Msg msg)
    {
        RoleDataCenter.UpdataRoleBaseMsg(msg);
        // Every base info change refreshes all shop data, after RoleDataCenter has taken the
        // update.
        ShopDataCenter.RefreshAllShopData();      
    }

    /// <summary>
    /// 角色资源
    /// </summary>
    public static void GC_Update_RoleRes(GC_Update_RoleRes_Msg msg)
    {
        // Resource and battle updates each go to their own RoleDataCenter method, with no event
        // raised here.
        RoleDataCenter.UpdataRoleResourceMsg(msg);
    }

    /// <summary>
    /// 角色战斗
    /// </summary>
    public static void GC_Update_RoleWar(GC_Update_RoleWar_Msg msg)
    {
        RoleDataCenter.UpdataRoleBattleMsg(msg);
    }

    /// <summary>
    /// 进入游戏
    /// </summary>
    public static void GC_Enter_Game(GC_Enter_Game_Msg msg)
    {
        //进入游戏
        Main.EnterGame();
        //进游戏处理SDK
        if (RoleDataCenter.IsFunctionOpened((int)FunctionOpenDefine.FunctionEnum.SpecialPriceSHOP))
            SpecialPriceShopCGMessage.CG_Show_SpecialPriceShop((int)NCSpecialPriceShopData.EmSpecialPriceShopCG.ONLYCHECKPROGRAMMAIR);

        // isNewUser is set by GC_FirstLogin. When it is set, the SDK gets 1, otherwise 2.
        if (RoleDataCenter.isNewUser)
            PlatformManager.UpdateRoleInfoToSDK(1);
        else
            PlatformManager.UpdateRoleInfoToSDK(2);

        // Clearing the flag means a later enter-game reply in the same session sends 2.
        RoleDataCenter.isNewUser = false;

        //刷新5点登出标识
        Main.CheckLoginOutOnTimeFive();

        //FackBook登陆事件
        FaceBookUtil.GetInstance().FacebookEvent("login_gameserver");
    }

    /// <summary>
    /// 改名信息
    /// </summary>
    public static void GC_ReFreshname(GC_ReFreshname_Msg msg)
    {
        // If the rename panel exists and is active, only its name is set. Otherwise the panel is
        // opened with the name as its argument.
        UIRenamePanel rename = UIPanelManagerLocal.instance.GetPanelSimply("Global/RenamePanel") as UIRenamePanel;
        if (rename != null && rename.isUIActive)
        {
            rename.SetName(msg.name);
        }
        else
        {
            UIPanelManagerLocal.instance.OpenPanel("Global/RenamePanel", new object[] { msg.name });
        }
    }

    /// <summary>
    /// 改名结果
    /// </summary>
    public static void GC_Rename(GC_Rename_Msg msg)
    {
        // 刷新改名界面
        UIRenamePanel rename = UIPanelManagerLocal.instance.GetPanelSimply("Global/RenamePanel") as UIRenamePanel;
        // The rename result only reaches the panel if it exists.
        if (rename != null)
        {
            rename.RenameOK(msg.name);
        }

        // NameFinished is raised only while the beginner guide is unfinished.
        if (!BeginnersGuideLogic.IsBeginnersGuideFinished())
        {
            BeginnersGuideLogic.ProcessEvent(EmGuideEvent.NameFinished, 0);
        }
    }

    /// <summary>
    /// 绑定账号反馈
    /// </summary>
    public static void GC_Role_Bind(GC_Role_Bind_Msg msg)
    {
        // The bind state is recorded first. The bind panel closes only if it is found and active.
        RoleDataCenter.OnBindAccountOK();
        UIPanelCtrlBase uiPanel =UIPanelManagerLocal.instance.TryGetPanel("Login/BindAccountRegistpanel");
        if (uiPanel != null && uiPanel.isUIActive)
            uiPanel.CloseClick();
    }

    public static void GC_Role_PveHero(GC_Role_PveHero_Msg msg)
    {
        // PVE and PVP hero sets are refreshed through separate RoleDataCenter methods.
        RoleDataCenter.RefreshRolePveHero(msg);
    }

    public static void GC_Role_PvpHero(GC_Role_PvpHero_Msg msg)
    {
        RoleDataCenter.RefreshRolePvpHero(msg);
    }

    /// <summary>
    /// 修改头像
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Change_HeadIcon(GC_Change_HeadIcon_Msg msg)
    {
    }

    /// <summary>
    /// 第一次登陆
    /// </summary>
    public static void GC_FirstLogin(GC_FirstLogin_Msg msg)
    {
        // For GC_Enter_Game to report a new user, this reply must arrive before it.
        RoleDataCenter.isNewUser = true;
        ReyunUtil.RegisterAccount(LevelManagerLogin.userID);
        ReyunUtil.CreateRole();
    }

    /// <summary>
    /// 获取妖姬形象
    /// </summary>
    public static void GC_Get_AdvFigure(GC_Get_AdvFigure_Msg msg)
    {
        // The figure list is cached first. The message itself, not wrapped in an array as
        // elsewhere, is then passed to ReceiveData.
        ActivitydataCenter.CurremtAdvFigureList = msg.advFigureList;
        DynamicDataCenter.ReceiveData(EmDataType.Get_AdvFigure, msg);
    }

    /// <summary>
    /// 获取玩家推荐信息
    /// </summary>
    public static void GC_Show_Recommend_Preferential(GC_Show_Recommend_Preferential_Msg msg)
    {
        OperationActivityDataCenter.ShowRecommendPreferential(msg);
    }

    /// <summary>
    /// 更新玩家推荐等级
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Update_Level_Recommend(GC_Update_Level_Recommend_Msg msg)
    {
        // Only the lvRecommend field is passed, not the whole message.
        OperationActivityDataCenter.UpdateLevelRecommend(msg.lvRecommend);
    }

    /// <summary>
    /// 显示等级特惠
    /// </summary>
    public static void GC_Show_Level_Preferential(GC_Show_Level_Preferential_Msg msg)
    {
        // The show and reward replies for the level discount go to separate
        // OperationActivityDataCenter methods.
        OperationActivityDataCenter.ShowLevelPreferential(msg);
    }
    /// <summary>
    /// 领取等级特惠奖励
    /// </summary>
    public static void GC_Reward_Level_Preferential(GC_Reward_Level_Preferential_Msg msg)
    {
        OperationActivityDataCenter.UpdateLevelPreferential(msg);
    }

    /// <summary>
    /// 玩家登陆时间
    /// </summary>
    public static void GC_Get_LoginTime(GC_Get_LoginTime_Msg msg)
    {
        // The login time reply is stored in RoleDataCenter with no event raised.
        RoleDataCenter.UpdateWallonTime(msg);
    }

    /// <summary>
    /// 角色升级奖励提示界面显示
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Role_LvUpRewardData(GC_Role_LvUpRewardData_Msg msg)
    {
        // During an unfinished beginner guide inside a battle, the level-up panel is not shown,
        // and this handler does not keep the reward data for later.
        if (!BeginnersGuideLogic.IsBeginnersGuideFinished() && Main.IsInBattle())
        {
            return;
        }

        // The panel gets two elements: the level, then the reward list.
        UIPanelManagerLocal.instance.OpenPanel("City/LevelUpNotepanel", new object[] { msg.lv, msg.rewardDataList });
    }

    /// <summary>
    /// 角色战力同步
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Update_FightPower(GC_Update_FightPower_Msg msg)
    {
        // The fight power is written straight into roleInfoBean. PLAYERINFO is then raised with no
        // payload, so listeners must read the stored value.
        RoleDataCenter.roleInfoData.roleInfoBean.fightpower = msg.fightPower;
        DynamicDataCenter.ReceiveData(EmDataType.PLAYERINFO);
    }
}
