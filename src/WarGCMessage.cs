
/// <summary>
/// Receives the War replies: registers each reply ID of NetMessageType with its reader, reads the
/// message and hands it to WarGCHandler unless its feedback reports an error.
/// </summary>
public class WarGCMessage : GCMessage
{
	/// <summary>
	/// Binds each War reply ID to the method below that parses it: 33 IDs, each with its own
	/// method. A new reply needs both a line here and a handler method. A method with no line here
	/// is not reached through this table, and an ID with no line gets no handler from this class.
	/// </summary>
	protected override void CollectObservers()
	{
		// Each Register line pairs an ID with the method of the same name, and that method builds
		// the message type of the same name, so the ID, the method and the message type must be
		// changed together.
		this.Register(NetMessageType.GC_War_Level, new SocketCallbackFunc(GC_War_Level));
		this.Register(NetMessageType.GC_War_Update_Level, new SocketCallbackFunc(GC_War_Update_Level));
		this.Register(NetMessageType.GC_War_Start, new SocketCallbackFunc(GC_War_Start));
		this.Register(NetMessageType.GC_War_Xtreme_Info, new SocketCallbackFunc(GC_War_Xtreme_Info));
		this.Register(NetMessageType.GC_UpdateWar_Xtreme_Info, new SocketCallbackFunc(GC_UpdateWar_Xtreme_Info));
		this.Register(NetMessageType.GC_UpdateEliteWar_Gift_Info, new SocketCallbackFunc(GC_UpdateEliteWar_Gift_Info));
		this.Register(NetMessageType.GC_War_HardWave_Info, new SocketCallbackFunc(GC_War_HardWave_Info));
		this.Register(NetMessageType.GC_UpdateWar_HardWave_Info, new SocketCallbackFunc(GC_UpdateWar_HardWave_Info));
		this.Register(NetMessageType.GC_UpdateHardWave_Gift_Info, new SocketCallbackFunc(GC_UpdateHardWave_Gift_Info));
		this.Register(NetMessageType.GC_War_End, new SocketCallbackFunc(GC_War_End));
		this.Register(NetMessageType.GC_War_Info, new SocketCallbackFunc(GC_War_Info));
		this.Register(NetMessageType.GC_War_Hero_In, new SocketCallbackFunc(GC_War_Hero_In));
		this.Register(NetMessageType.GC_War_getReward, new SocketCallbackFunc(GC_War_getReward));
		this.Register(NetMessageType.GC_Reset_WaveInfo, new SocketCallbackFunc(GC_Reset_WaveInfo));
		this.Register(NetMessageType.GC_War_Report, new SocketCallbackFunc(GC_War_Report));
		this.Register(NetMessageType.GC_Update_WavePvp, new SocketCallbackFunc(GC_Update_WavePvp));
		this.Register(NetMessageType.GC_UpdateFirstKill_Info, new SocketCallbackFunc(GC_UpdateFirstKill_Info));
		this.Register(NetMessageType.GC_UpdateMaxWaveCount_Info, new SocketCallbackFunc(GC_UpdateMaxWaveCount_Info));
		this.Register(NetMessageType.GC_Update_StationedInfo, new SocketCallbackFunc(GC_Update_StationedInfo));
		this.Register(NetMessageType.GC_QuickIncome_StationedInfo, new SocketCallbackFunc(GC_QuickIncome_StationedInfo));
		this.Register(NetMessageType.GC_AddTime_StationedInfo, new SocketCallbackFunc(GC_AddTime_StationedInfo));
		this.Register(NetMessageType.GC_QuickGarrison_StationedInfo, new SocketCallbackFunc(GC_QuickGarrison_StationedInfo));
		this.Register(NetMessageType.GC_On_Hook_Info, new SocketCallbackFunc(GC_On_Hook_Info));
		this.Register(NetMessageType.GC_Get_On_Hook_Reward, new SocketCallbackFunc(GC_Get_On_Hook_Reward));
		this.Register(NetMessageType.GC_Change_On_Hook_WaveId, new SocketCallbackFunc(GC_Change_On_Hook_WaveId));
		this.Register(NetMessageType.GC_Change_Battle_Array, new SocketCallbackFunc(GC_Change_Battle_Array));
		this.Register(NetMessageType.GC_Init_Battle_Array, new SocketCallbackFunc(GC_Init_Battle_Array));
		this.Register(NetMessageType.GC_Get_War_Star_Reward, new SocketCallbackFunc(GC_Get_War_Star_Reward));
		this.Register(NetMessageType.GC_Show_War_Star_Reward, new SocketCallbackFunc(GC_Show_War_Star_Reward));
		this.Register(NetMessageType.GC_GetInto_Fight_Scene, new SocketCallbackFunc(GC_GetInto_Fight_Scene));
		this.Register(NetMessageType.GC_Leave_Fight_Scene, new SocketCallbackFunc(GC_Leave_Fight_Scene));
		this.Register(NetMessageType.GC_Start_Fight, new SocketCallbackFunc(GC_Start_Fight));
		this.Register(NetMessageType.GC_Restart_Fight, new SocketCallbackFunc(GC_Restart_Fight));
	}

	/// <summary>
	/// Every handler in this class has this shape: build a new message object, parse it, check its
	/// feedback, then forward it. A fresh object per call means no parsed fields carry over from
	/// one reply to the next.
	/// </summary>
	public void GC_War_Level(MsgReader reader)
	{
		GC_War_Level_Msg msg = new GC_War_Level_Msg();
		// Read consumes this reply's fields from reader in the message type's own order. The
		// feedback field only exists after this, so the check cannot move above it.
		msg.Read(reader);
		// When ShowGCMessageError returns true, the parsed message is dropped here: WarGCHandler
		// is not called, and nothing it would update changes for this reply. Only a false result
		// forwards the message.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			// The handler receives the parsed object, never the reader, so it depends only on what
			// Read filled in.
			WarGCHandler.GC_War_Level(msg);
		}
	}

	public void GC_War_Update_Level(MsgReader reader)
	{
		// The update reply is parsed into its own type, GC_War_Update_Level_Msg, and goes to a
		// different handler method from the full GC_War_Level reply.
		GC_War_Update_Level_Msg msg = new GC_War_Update_Level_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarGCHandler.GC_War_Update_Level(msg);
		}
	}

	public void GC_War_Start(MsgReader reader)
	{
		// If the type built here did not match the registered ID, Read would apply the wrong field
		// layout to the reply's bytes, so each handler's message type has to follow its ID.
		GC_War_Start_Msg msg = new GC_War_Start_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarGCHandler.GC_War_Start(msg);
		}
	}

	public void GC_War_Xtreme_Info(MsgReader reader)
	{
		GC_War_Xtreme_Info_Msg msg = new GC_War_Xtreme_Info_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarGCHandler.GC_War_Xtreme_Info(msg);
		}
	}

	/// <summary>
	/// GC_War_Xtreme_Info and GC_UpdateWar_Xtreme_Info arrive under separate IDs, parse into
	/// separate types and reach separate WarGCHandler methods, as the HardWave pair below does.
	/// </summary>
	public void GC_UpdateWar_Xtreme_Info(MsgReader reader)
	{
		GC_UpdateWar_Xtreme_Info_Msg msg = new GC_UpdateWar_Xtreme_Info_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarGCHandler.GC_UpdateWar_Xtreme_Info(msg);
		}
	}

	public void GC_UpdateEliteWar_Gift_Info(MsgReader reader)
	{
		GC_UpdateEliteWar_Gift_Info_Msg msg = new GC_UpdateEliteWar_Gift_Info_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarGCHandler.GC_UpdateEliteWar_Gift_Info(msg);
		}
	}

	public void GC_War_HardWave_Info(MsgReader reader)
	{
		GC_War_HardWave_Info_Msg msg = new GC_War_HardWave_Info_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarGCHandler.GC_War_HardWave_Info(msg);
		}
	}

	public void GC_UpdateWar_HardWave_Info(MsgReader reader)
	{
		GC_UpdateWar_HardWave_Info_Msg msg = new GC_UpdateWar_HardWave_Info_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarGCHandler.GC_UpdateWar_HardWave_Info(msg);
		}
	}

	/// <summary>
	/// The gift updates for elite and hard waves each have their own ID, type and handler, and
	/// neither reply is routed through the other.
	/// </summary>
	public void GC_UpdateHardWave_Gift_Info(MsgReader reader)
	{
		GC_UpdateHardWave_Gift_Info_Msg msg = new GC_UpdateHardWave_Gift_Info_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarGCHandler.GC_UpdateHardWave_Gift_Info(msg);
		}
	}

	public void GC_War_End(MsgReader reader)
	{
		GC_War_End_Msg msg = new GC_War_End_Msg();
		msg.Read(reader);
		// A battle-end reply that fails the feedback check is not forwarded, so
		// WarGCHandler.GC_War_End does not run for it.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarGCHandler.GC_War_End(msg);
		}
	}

	public void GC_War_Info(MsgReader reader)
	{
		GC_War_Info_Msg msg = new GC_War_Info_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarGCHandler.GC_War_Info(msg);
		}
	}

	public void GC_War_Hero_In(MsgReader reader)
	{
		GC_War_Hero_In_Msg msg = new GC_War_Hero_In_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarGCHandler.GC_War_Hero_In(msg);
		}
	}

	public void GC_War_getReward(MsgReader reader)
	{
		GC_War_getReward_Msg msg = new GC_War_getReward_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarGCHandler.GC_War_getReward(msg);
		}
	}

	public void GC_Reset_WaveInfo(MsgReader reader)
	{
		// A reset reply that reports an error is not forwarded, so WarGCHandler.GC_Reset_WaveInfo
		// runs only for replies that pass the check.
		GC_Reset_WaveInfo_Msg msg = new GC_Reset_WaveInfo_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarGCHandler.GC_Reset_WaveInfo(msg);
		}
	}

	public void GC_War_Report(MsgReader reader)
	{
		GC_War_Report_Msg msg = new GC_War_Report_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarGCHandler.GC_War_Report(msg);
		}
	}

	public void GC_Update_WavePvp(MsgReader reader)
	{
		GC_Update_WavePvp_Msg msg = new GC_Update_WavePvp_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarGCHandler.GC_Update_WavePvp(msg);
		}
	}

	public void GC_UpdateFirstKill_Info(MsgReader reader)
	{
		GC_UpdateFirstKill_Info_Msg msg = new GC_UpdateFirstKill_Info_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarGCHandler.GC_UpdateFirstKill_Info(msg);
		}
	}

	public void GC_UpdateMaxWaveCount_Info(MsgReader reader)
	{
		GC_UpdateMaxWaveCount_Info_Msg msg = new GC_UpdateMaxWaveCount_Info_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarGCHandler.GC_UpdateMaxWaveCount_Info(msg);
		}
	}

	/// <summary>
	/// The four stationed-info replies (update, quick income, add time, quick garrison) keep
	/// separate IDs, types and handlers, so a change to one leaves the parsing of the others
	/// untouched.
	/// </summary>
	public void GC_Update_StationedInfo(MsgReader reader)
	{
		GC_Update_StationedInfo_Msg msg = new GC_Update_StationedInfo_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarGCHandler.GC_Update_StationedInfo(msg);
		}
	}

	public void GC_QuickIncome_StationedInfo(MsgReader reader)
	{
		GC_QuickIncome_StationedInfo_Msg msg = new GC_QuickIncome_StationedInfo_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarGCHandler.GC_QuickIncome_StationedInfo(msg);
		}
	}

	public void GC_AddTime_StationedInfo(MsgReader reader)
	{
		GC_AddTime_StationedInfo_Msg msg = new GC_AddTime_StationedInfo_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarGCHandler.GC_AddTime_StationedInfo(msg);
		}
	}

	public void GC_QuickGarrison_StationedInfo(MsgReader reader)
	{
		GC_QuickGarrison_StationedInfo_Msg msg = new GC_QuickGarrison_StationedInfo_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarGCHandler.GC_QuickGarrison_StationedInfo(msg);
		}
	}

	/// <summary>
	/// The on-hook info, reward and wave-change replies follow the same pattern, and the check
	/// decides forwarding for each reply on its own feedback alone.
	/// </summary>
	public void GC_On_Hook_Info(MsgReader reader)
	{
		GC_On_Hook_Info_Msg msg = new GC_On_Hook_Info_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarGCHandler.GC_On_Hook_Info(msg);
		}
	}

	public void GC_Get_On_Hook_Reward(MsgReader reader)
	{
		GC_Get_On_Hook_Reward_Msg msg = new GC_Get_On_Hook_Reward_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarGCHandler.GC_Get_On_Hook_Reward(msg);
		}
	}

	public void GC_Change_On_Hook_WaveId(MsgReader reader)
	{
		GC_Change_On_Hook_WaveId_Msg msg = new GC_Change_On_Hook_WaveId_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarGCHandler.GC_Change_On_Hook_WaveId(msg);
		}
	}

	/// <summary>
	/// Changing and initialising the battle array are distinct replies with distinct message types,
	/// so an init reply never runs the change handler.
	/// </summary>
	public void GC_Change_Battle_Array(MsgReader reader)
	{
		GC_Change_Battle_Array_Msg msg = new GC_Change_Battle_Array_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarGCHandler.GC_Change_Battle_Array(msg);
		}
	}

	public void GC_Init_Battle_Array(MsgReader reader)
	{
		GC_Init_Battle_Array_Msg msg = new GC_Init_Battle_Array_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarGCHandler.GC_Init_Battle_Array(msg);
		}
	}

	public void GC_Get_War_Star_Reward(MsgReader reader)
	{
		GC_Get_War_Star_Reward_Msg msg = new GC_Get_War_Star_Reward_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarGCHandler.GC_Get_War_Star_Reward(msg);
		}
	}

	/// <summary>
	/// Getting and showing the war star reward arrive as two replies with their own types, and each
	/// is forwarded only after its own feedback check.
	/// </summary>
	public void GC_Show_War_Star_Reward(MsgReader reader)
	{
		GC_Show_War_Star_Reward_Msg msg = new GC_Show_War_Star_Reward_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarGCHandler.GC_Show_War_Star_Reward(msg);
		}
	}

	/// <summary>
	/// The fight-scene replies (enter, leave, start, restart) each stop at the feedback check on
	/// failure, so WarGCHandler gets none of them for a failed reply.
	/// </summary>
	public void GC_GetInto_Fight_Scene(MsgReader reader)
	{
		GC_GetInto_Fight_Scene_Msg msg = new GC_GetInto_Fight_Scene_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarGCHandler.GC_GetInto_Fight_Scene(msg);
		}
	}

	public void GC_Leave_Fight_Scene(MsgReader reader)
	{
		GC_Leave_Fight_Scene_Msg msg = new GC_Leave_Fight_Scene_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarGCHandler.GC_Leave_Fight_Scene(msg);
		}
	}

	public void GC_Start_Fight(MsgReader reader)
	{
		GC_Start_Fight_Msg msg = new GC_Start_Fight_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarGCHandler.GC_Start_Fight(msg);
		}
	}

	/// <summary>
	/// This handler matches the last Register line. Any reply added after it needs its own Register
	/// line in CollectObservers as well.
	/// </summary>
	public void GC_Restart_Fight(MsgReader reader)
	{
		GC_Restart_Fight_Msg msg = new GC_Restart_Fight_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarGCHandler.GC_Restart_Fight(msg);
		}
	}
}
