/// <summary>
/// 服务器消息类
/// </summary>
public class RoleGCMessage : GCMessage
{
	#region InitMessageReceiver
	/// <summary>
	/// Registers twenty-one codes from 13001 to 13031. Codes one above a RoleCGMessage request
	/// carry its reply (13001 for 13000, 13003 for 13002, 13008 for 13007, 13010 for 13009, 13012
	/// for 13011, 13014 for 13013, 13018 for 13017, 13024 for 13023, 13026 for 13025, 13031 for
	/// 13030); others, such as 13004, 13005, 13006, 13015 and 13016, have no request code just
	/// below them in that class.
	/// </summary>
	protected override void CollectObservers()
	{
		this.Register(13001, new SocketCallbackFunc(GC_Aync_Request));
		this.Register(13003, new SocketCallbackFunc(GC_Loading_Role));
		this.Register(13004, new SocketCallbackFunc(GC_Update_Role));
		this.Register(13005, new SocketCallbackFunc(GC_Update_RoleRes));
		this.Register(13006, new SocketCallbackFunc(GC_Update_RoleWar));
		this.Register(13008, new SocketCallbackFunc(GC_Enter_Game));
		this.Register(13010, new SocketCallbackFunc(GC_ReFreshname));
		this.Register(13012, new SocketCallbackFunc(GC_Rename));
		this.Register(13014, new SocketCallbackFunc(GC_Role_Bind));
		this.Register(13015, new SocketCallbackFunc(GC_Role_PveHero));
		this.Register(13016, new SocketCallbackFunc(GC_Role_PvpHero));
		this.Register(13018, new SocketCallbackFunc(GC_Change_HeadIcon));
		this.Register(13019, new SocketCallbackFunc(GC_FirstLogin));
		this.Register(13020, new SocketCallbackFunc(GC_Get_AdvFigure));
		this.Register(13021, new SocketCallbackFunc(GC_Show_Recommend_Preferential));
		this.Register(13022, new SocketCallbackFunc(GC_Update_Level_Recommend));
		this.Register(13024, new SocketCallbackFunc(GC_Show_Level_Preferential));
		this.Register(13026, new SocketCallbackFunc(GC_Reward_Level_Preferential));
		this.Register(13027, new SocketCallbackFunc(GC_Get_LoginTime));
		this.Register(13029, new SocketCallbackFunc(GC_Role_LvUpRewardData));
		this.Register(13031, new SocketCallbackFunc(GC_Update_FightPower));
	}
	#endregion
	
	/// <summary>
	/// 异步请求
	/// </summary>
	public void GC_Aync_Request(MsgReader reader)
	{
		// Shared receive pattern for every method below: a fresh message object reads its fields
		// from the reader, then ShowGCMessageError inspects msg.feedback, and the RoleGCHandler
		// method with the same name runs only when that check returns false.
		GC_Aync_Request_Msg msg = new GC_Aync_Request_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			RoleGCHandler.GC_Aync_Request(msg);
		}
	}
	
	/// <summary>
	/// 请求玩家数据
	/// </summary>
	public void GC_Loading_Role(MsgReader reader)
	{
		GC_Loading_Role_Msg msg = new GC_Loading_Role_Msg();
		// Read must come before the check because feedback is one of the fields it fills; swapping
		// them would test an unread value.
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			// Answer to CG_Loading_Role, which sent code 13002.
			RoleGCHandler.GC_Loading_Role(msg);
		}
	}
	
	/// <summary>
	/// 请求玩家数据
	/// </summary>
	public void GC_Update_Role(MsgReader reader)
	{
		GC_Update_Role_Msg msg = new GC_Update_Role_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			RoleGCHandler.GC_Update_Role(msg);
		}
	}
	
	/// <summary>
	/// 资源不足时返回这个，弹框数据
	/// </summary>
	public void GC_Update_RoleRes(MsgReader reader)
	{
		// Code 13005 gets its own message type and handler, separate from GC_Update_Role on 13004.
		GC_Update_RoleRes_Msg msg = new GC_Update_RoleRes_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			RoleGCHandler.GC_Update_RoleRes(msg);
		}
	}
	
	/// <summary>
	/// 未定数据
	/// </summary>
	public void GC_Update_RoleWar(MsgReader reader)
	{
		// Code 13006, dispatched through the same feedback gate.
		GC_Update_RoleWar_Msg msg = new GC_Update_RoleWar_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			RoleGCHandler.GC_Update_RoleWar(msg);
		}
	}
	
	/// <summary>
	/// 登录 // 获取玩家数据
	/// </summary>
	public void GC_Enter_Game(MsgReader reader)
	{
		// Registered under 13008, one above the 13007 code that CG_CompleteNewWave sends.
		GC_Enter_Game_Msg msg = new GC_Enter_Game_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			RoleGCHandler.GC_Enter_Game(msg);
		}
	}
	
	/// <summary>
	/// 刷新角色昵称
	/// </summary>
	public void GC_ReFreshname(MsgReader reader)
	{
		// Reply to CG_ReFreshname (13009), which sends no fields besides the trailing zero short.
		GC_ReFreshname_Msg msg = new GC_ReFreshname_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			RoleGCHandler.GC_ReFreshname(msg);
		}
	}
	
	/// <summary>
	/// 请求改名
	/// </summary>
	public void GC_Rename(MsgReader reader)
	{
		// Reply to CG_Rename (13011); when the feedback check returns true the handler does not
		// run, so nothing in RoleGCHandler is reached for that reply.
		GC_Rename_Msg msg = new GC_Rename_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			RoleGCHandler.GC_Rename(msg);
		}
	}
	
	/// <summary>
	/// 角色绑定
	/// </summary>
	public void GC_Role_Bind(MsgReader reader)
	{
		// Reply to CG_Role_Bind (13013).
		GC_Role_Bind_Msg msg = new GC_Role_Bind_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			RoleGCHandler.GC_Role_Bind(msg);
		}
	}
	
	/// <summary>
	/// 获取PVE英雄数据
	/// </summary>
	public void GC_Role_PveHero(MsgReader reader)
	{
		// Codes 13015 and 13016 use separate message types for the PVE and PVP data, each with its
		// own handler.
		GC_Role_PveHero_Msg msg = new GC_Role_PveHero_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			RoleGCHandler.GC_Role_PveHero(msg);
		}
	}
	
	/// <summary>
	/// 获取PVP英雄数据
	/// </summary>
	public void GC_Role_PvpHero(MsgReader reader)
	{
		GC_Role_PvpHero_Msg msg = new GC_Role_PvpHero_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			RoleGCHandler.GC_Role_PvpHero(msg);
		}
	}
	
	/// <summary>
	/// 返回用于角色头像的
	/// </summary>
	public void GC_Change_HeadIcon(MsgReader reader)
	{
		// Reply to CG_Change_HeadIcon (13017).
		GC_Change_HeadIcon_Msg msg = new GC_Change_HeadIcon_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			RoleGCHandler.GC_Change_HeadIcon(msg);
		}
	}
	
	/// <summary>
	/// 新手表示
	/// </summary>
	public void GC_FirstLogin(MsgReader reader)
	{
		// Code 13019 is parsed into GC_FirstLogin_Msg and handed to RoleGCHandler.GC_FirstLogin
		// under the same feedback gate.
		GC_FirstLogin_Msg msg = new GC_FirstLogin_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			RoleGCHandler.GC_FirstLogin(msg);
		}
	}
	
	/// <summary>
	/// 返回服务器数据
	/// </summary>
	public void GC_Get_AdvFigure(MsgReader reader)
	{
		GC_Get_AdvFigure_Msg msg = new GC_Get_AdvFigure_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			RoleGCHandler.GC_Get_AdvFigure(msg);
		}
	}
	
	/// <summary>
	/// 等级推荐优惠
	/// </summary>
	public void GC_Show_Recommend_Preferential(MsgReader reader)
	{
		// Codes 13021 and 13022 go to two different handlers, with no request in RoleCGMessage one
		// code below either.
		GC_Show_Recommend_Preferential_Msg msg = new GC_Show_Recommend_Preferential_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			RoleGCHandler.GC_Show_Recommend_Preferential(msg);
		}
	}
	
	/// <summary>
	/// 更新推荐优惠列表
	/// </summary>
	public void GC_Update_Level_Recommend(MsgReader reader)
	{
		GC_Update_Level_Recommend_Msg msg = new GC_Update_Level_Recommend_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			RoleGCHandler.GC_Update_Level_Recommend(msg);
		}
	}
	
	/// <summary>
	/// 返回成长优惠
	/// </summary>
	public void GC_Show_Level_Preferential(MsgReader reader)
	{
		// Reply to CG_Show_Level_Preferential (13023).
		GC_Show_Level_Preferential_Msg msg = new GC_Show_Level_Preferential_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			RoleGCHandler.GC_Show_Level_Preferential(msg);
		}
	}
	
	/// <summary>
	/// 成长优惠礼包领取，返回当前优惠确认值
	/// </summary>
	public void GC_Reward_Level_Preferential(MsgReader reader)
	{
		// Reply to CG_Reward_Level_Preferential (13025), which sent the level as an int.
		GC_Reward_Level_Preferential_Msg msg = new GC_Reward_Level_Preferential_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			RoleGCHandler.GC_Reward_Level_Preferential(msg);
		}
	}
	
	/// <summary>
	/// 返回玩家注册信息
	/// </summary>
	public void GC_Get_LoginTime(MsgReader reader)
	{
		GC_Get_LoginTime_Msg msg = new GC_Get_LoginTime_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			RoleGCHandler.GC_Get_LoginTime(msg);
		}
	}
	
	/// <summary>
	/// 升级奖励
	/// </summary>
	public void GC_Role_LvUpRewardData(MsgReader reader)
	{
		// Code 13029 goes to the level-up reward handler.
		GC_Role_LvUpRewardData_Msg msg = new GC_Role_LvUpRewardData_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			RoleGCHandler.GC_Role_LvUpRewardData(msg);
		}
	}
	
	/// <summary>
	/// 请求战力值
	/// </summary>
	public void GC_Update_FightPower(MsgReader reader)
	{
		// Reply to CG_Update_FightPower (13030); like every method here it returns nothing, so
		// results reach the rest of the program only through RoleGCHandler.
		GC_Update_FightPower_Msg msg = new GC_Update_FightPower_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			RoleGCHandler.GC_Update_FightPower(msg);
		}
	}
	
}
