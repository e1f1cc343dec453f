/// <summary>
/// 体能
/// </summary>
public class PhysicalGCHandler
{
	public PhysicalGCHandler()
	{
	}

    public static void GC_Show_Physical(GC_Show_Physical_Msg msg)
    {
        // The show and update handlers push physicalInfo to the role and raise data centers in the
        // same order. Only the show handler also rechecks the challenge red point.
        RoleDataCenter.UpdateRoleStrengthEnergyInfo(msg.physicalInfo);
        StrengthRaiseDataCenter.RefreshStrengthRaiseData(msg.physicalInfo);
        RedPointManager.GetInstance().DispatchChallege();
    }

    public static void GC_Update_Physical(GC_Update_Physical_Msg msg)
    {
        RoleDataCenter.UpdateRoleStrengthEnergyInfo(msg.physicalInfo);
        StrengthRaiseDataCenter.RefreshStrengthRaiseData(msg.physicalInfo);
    }

    public static void GC_Free_Add_Physical(GC_Free_Add_Physical_Msg msg)
    {
        // No field of the message is read; the feedback event carries a constant 1 as its only
        // payload.
        DynamicDataCenter.ReceiveData(EmDataType.STRENGTH_RAISE_FEEDBACK, new object[] { 1 });
    }

    public static void GC_Get_Count_Down(GC_Get_Count_Down_Msg msg)
    {
        // The countdown event is raised before the raise red point is computed from the same
        // message.
        DynamicDataCenter.ReceiveData(EmDataType.STRENGTH_RAISE_COUNTDOWN, new object[] { msg });
        RedPointManager.GetInstance().CanStrengthRaise(msg);
    }

}
