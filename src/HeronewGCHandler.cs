/// <summary>
/// 英雄(碎片、装备)
/// </summary>
public class HeronewGCHandler
{
	/// <summary>
	/// The constructor is empty and every handler in this class is static, so no state is kept
	/// between messages.
	/// </summary>
	public HeronewGCHandler()
	{
	}

	/// <summary>
	/// 英雄碎片信息
	/// </summary>
	public static void GC_HeroFragment_ShowList(GC_HeroFragment_ShowList_Msg msg)
	{
		// The fragment list is stored first. HERO_DEBRIS_DATA_LIST is then raised with no payload,
		// so listeners must read the data from HeroDataCenter. The composable-hero red point is
		// rechecked last.
		HeroDataCenter.OnHeroDebrisListReceived(msg.showHeroFragmentList);
        DynamicDataCenter.ReceiveData(EmDataType.HERO_DEBRIS_DATA_LIST);
        RedPointManager.GetInstance().HeroCanComposite();
	}

	/// <summary>
	/// 推送英雄信息列表
	/// </summary>
	public static void GC_HeroDetailedList_Show(GC_HeroDetailedList_Show_Msg msg)
	{
        // The whole message is stored here, while the fragment handler passes only the list. The
        // same HERO_DATA_LIST event and both red-point checks follow, as in the decompose handler.
        HeroDataCenter.OnHeroDetailedListReceived(msg);
        DynamicDataCenter.ReceiveData(EmDataType.HERO_DATA_LIST);
        RedPointManager.GetInstance().HeroCanComposite(); 
        RedPointManager.GetInstance().HeroHasStrongEquip();
	}

    public static void GC_HeroDecomposeList(GC_HeroDecomposeList_Msg msg)
    {
        // Decompose results raise HERO_DATA_LIST, the same event as a full hero list, so hero list
        // listeners refresh after decomposing too.
        HeroDataCenter.OnHeroDecomposeListReceived(msg);
        DynamicDataCenter.ReceiveData(EmDataType.HERO_DATA_LIST);
        RedPointManager.GetInstance().HeroCanComposite();
        RedPointManager.GetInstance().HeroHasStrongEquip();
    }
    public static void GC_HeroSkill_Show(GC_HeroSkill_Show_Msg msg)
    {
		// Skill data is only stored; no event is raised and no red point is rechecked.
		HeroDataCenter.OnHeroSkillDataReceived(msg);
	}

	/// <summary>
	/// 返回合成数据
	/// </summary>
	public static void GC_Update_HeroFragment_Info(GC_Update_HeroFragment_Info_Msg msg)
	{
        // Merges the composition result into the fragment list, then follows the same event and
        // red-point steps as the full fragment list.
        HeroDataCenter.OnUpdateDebrisList(msg);
        DynamicDataCenter.ReceiveData(EmDataType.HERO_DEBRIS_DATA_LIST);
        RedPointManager.GetInstance().HeroCanComposite();
	}

	/// <summary>
	/// 返回碎片兑换
	/// </summary>
	public static void GC_Convert_HeroFragment(GC_Convert_HeroFragment_Msg msg)
	{
        // Only a success tip is shown; no field of the message is read.
        UIPopTipsManager.PopText(StormLocalization.Get("commonly_fragment_exchange_success"), true);
	}

	/// <summary>
	/// 上下阵英雄
	/// </summary>
	public static void GC_Change_Hero(GC_Change_Hero_Msg msg)
	{
        // When no formation panel instance exists, the reply is dropped without a callback.
        if (FormationPanel.instance != null)
        {
            FormationPanel.instance.OnServerReceivedChangeHero();
        }
    }

	/// <summary>
	/// 英雄交换站位
	/// </summary>
	public static void GC_Exchange_Hero_Index(GC_Exchange_Hero_Index_Msg msg)
	{
	}

	public static void GC_Awaken_Hero_Show_Reward(GC_Awaken_Hero_Show_Reward_Msg msg)
	{
        // A non-empty item list opens the restitution panel with those items. An empty list skips
        // the panel and, if the hero info panel exists, calls its awaken page confirm step
        // directly.
        if (msg.ItemData.Count > 0)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/HeroAwakeningRestitutionPanel", new object[] { msg.ItemData });
        }
        else if (UIHeroInfoPanel.instance != null)
        {
            UIHeroInfoPanel.instance.awakenPage.OnHeroAwakeningRestitutionPanelOk();
        }
	}

	public static void GC_Awaken_Hero(GC_Awaken_Hero_Msg msg)
	{        
	}

    public static void GC_Show_Skin_Data(GC_Show_Skin_Data_Msg msg)
    {
        // Skin list and worn skin replies are only stored in HeroDataCenter.
        HeroDataCenter.OnReceiveHeroSkinListData(msg);
    }

    public static void GC_Wear_Skin(GC_Wear_Skin_Msg msg)
    {
        HeroDataCenter.OnReceiveHeroWearSkinData(msg);
    }

	public static void GC_Open_Hero_Index(GC_Open_Hero_Index_Msg msg)
	{
        // The message is passed as the single element of an object array.
        DynamicDataCenter.ReceiveData(EmDataType.HeroSlotState, new object[] { msg });
	}


    public static void GC_Hero_Up_Star(GC_Hero_Up_Star_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.HeroCompoundData, new object[] { msg });
    }

    public static void GC_Lock_Hero(GC_Lock_Hero_Msg msg)
	{
	}

	public static void GC_Preview_HeroDetail(GC_Preview_HeroDetail_Msg msg)
	{
        DynamicDataCenter.ReceiveData(EmDataType.HeroAdvancePreviewData, new object[] { msg });
	}

    public static void GC_Show_Obtain_HeroIds(GC_Show_Obtain_HeroIds_Msg msg)
    {
        // The event is raised before RoleDataCenter records the owned heroes, so swapping these
        // two calls changes what HERO_GETNEWHERO_DATA listeners can read there.
        DynamicDataCenter.ReceiveData(EmDataType.HERO_GETNEWHERO_DATA, new object[] { msg });
        RoleDataCenter.OnReceiveOwendHeroMsg(msg);
	}

	public static void GC_Sell_Herofragment(GC_Sell_Herofragment_Msg msg)
	{
	}
}
