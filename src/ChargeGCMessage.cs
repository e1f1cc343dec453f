
/// <summary>
/// Receives the Charge replies: registers each reply ID of NetMessageType with its reader, reads the
/// message and hands it to ChargeGCHandler unless its feedback reports an error.
/// </summary>
public class ChargeGCMessage : GCMessage
{
	/// <summary>
	/// Pairs each of the thirteen Charge reply IDs with the method of the same name below. A reply
	/// ID left out here reaches none of these methods.
	/// </summary>
	protected override void CollectObservers()
	{
		this.Register(NetMessageType.GC_Charge_Info, new SocketCallbackFunc(GC_Charge_Info));
		this.Register(NetMessageType.GC_Charge_First, new SocketCallbackFunc(GC_Charge_First));
		this.Register(NetMessageType.GC_Charge_First_Double, new SocketCallbackFunc(GC_Charge_First_Double));
		this.Register(NetMessageType.GC_Update_Charge_First_Double, new SocketCallbackFunc(GC_Update_Charge_First_Double));
		this.Register(NetMessageType.GC_Check_Charge_Status, new SocketCallbackFunc(GC_Check_Charge_Status));
		this.Register(NetMessageType.GC_Charge_Direct, new SocketCallbackFunc(GC_Charge_Direct));
		this.Register(NetMessageType.GC_Get_SeckillCharge, new SocketCallbackFunc(GC_Get_SeckillCharge));
		this.Register(NetMessageType.GC_Get_SeckillReward, new SocketCallbackFunc(GC_Get_SeckillReward));
		this.Register(NetMessageType.GC_Show_Belles, new SocketCallbackFunc(GC_Show_Belles));
		this.Register(NetMessageType.GC_Get_Belles_Award, new SocketCallbackFunc(GC_Get_Belles_Award));
		this.Register(NetMessageType.GC_Show_Caton_Data, new SocketCallbackFunc(GC_Show_Caton_Data));
		this.Register(NetMessageType.GC_Show_Caton_Award, new SocketCallbackFunc(GC_Show_Caton_Award));
		this.Register(NetMessageType.GC_Show_Caton_Open_Data, new SocketCallbackFunc(GC_Show_Caton_Open_Data));
	}

	public void GC_Charge_Info(MsgReader reader)
	{
		GC_Charge_Info_Msg msg = new GC_Charge_Info_Msg();
		msg.Read(reader);
		// msg.Read must run before this check because feedback is one of the decoded fields. When
		// ShowGCMessageError returns true, the decoded message is dropped and ChargeGCHandler is
		// not called.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ChargeGCHandler.GC_Charge_Info(msg);
		}
	}

	public void GC_Charge_First(MsgReader reader)
	{
		GC_Charge_First_Msg msg = new GC_Charge_First_Msg();
		msg.Read(reader);
		// Same read-then-check order: a first-charge reply with error feedback stops here.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ChargeGCHandler.GC_Charge_First(msg);
		}
	}

	/// <summary>
	/// Both this reply and GC_Update_Charge_First_Double have their own message class and handler
	/// method, although their names differ only by the Update prefix.
	/// </summary>
	public void GC_Charge_First_Double(MsgReader reader)
	{
		GC_Charge_First_Double_Msg msg = new GC_Charge_First_Double_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ChargeGCHandler.GC_Charge_First_Double(msg);
		}
	}

	public void GC_Update_Charge_First_Double(MsgReader reader)
	{
		GC_Update_Charge_First_Double_Msg msg = new GC_Update_Charge_First_Double_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ChargeGCHandler.GC_Update_Charge_First_Double(msg);
		}
	}

	public void GC_Check_Charge_Status(MsgReader reader)
	{
		GC_Check_Charge_Status_Msg msg = new GC_Check_Charge_Status_Msg();
		msg.Read(reader);
		// Each reply is decoded into a new message object, so this class keeps no state from one
		// reply to the next.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ChargeGCHandler.GC_Check_Charge_Status(msg);
		}
	}

	public void GC_Charge_Direct(MsgReader reader)
	{
		GC_Charge_Direct_Msg msg = new GC_Charge_Direct_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ChargeGCHandler.GC_Charge_Direct(msg);
		}
	}

	public void GC_Get_SeckillCharge(MsgReader reader)
	{
		GC_Get_SeckillCharge_Msg msg = new GC_Get_SeckillCharge_Msg();
		msg.Read(reader);
		// Only a false result from ShowGCMessageError lets the seckill charge data through to the
		// handler.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ChargeGCHandler.GC_Get_SeckillCharge(msg);
		}
	}

	public void GC_Get_SeckillReward(MsgReader reader)
	{
		GC_Get_SeckillReward_Msg msg = new GC_Get_SeckillReward_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ChargeGCHandler.GC_Get_SeckillReward(msg);
		}
	}

	public void GC_Show_Belles(MsgReader reader)
	{
		GC_Show_Belles_Msg msg = new GC_Show_Belles_Msg();
		msg.Read(reader);
		// A Belles reply with error feedback is read but never shown.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ChargeGCHandler.GC_Show_Belles(msg);
		}
	}

	public void GC_Get_Belles_Award(MsgReader reader)
	{
		GC_Get_Belles_Award_Msg msg = new GC_Get_Belles_Award_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ChargeGCHandler.GC_Get_Belles_Award(msg);
		}
	}

	public void GC_Show_Caton_Data(MsgReader reader)
	{
		GC_Show_Caton_Data_Msg msg = new GC_Show_Caton_Data_Msg();
		msg.Read(reader);
		// The three Caton replies each decode into their own message class before the same
		// feedback check.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ChargeGCHandler.GC_Show_Caton_Data(msg);
		}
	}

	public void GC_Show_Caton_Award(MsgReader reader)
	{
		GC_Show_Caton_Award_Msg msg = new GC_Show_Caton_Award_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ChargeGCHandler.GC_Show_Caton_Award(msg);
		}
	}

	public void GC_Show_Caton_Open_Data(MsgReader reader)
	{
		GC_Show_Caton_Open_Data_Msg msg = new GC_Show_Caton_Open_Data_Msg();
		msg.Read(reader);
		// Like every reader here, this one returns nothing and reports failure only through
		// ShowGCMessageError.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ChargeGCHandler.GC_Show_Caton_Open_Data(msg);
		}
	}
}
