
/// <summary>
/// Pushes turntable show and spin replies to DynamicDataCenter, and logs the coin gain from each
/// spin to DataEye after the push.
/// </summary>
public class TurntableGCHandler
{
    public static void GC_Show_TurnTable(GC_Show_TurnTable_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.TURNTABLE_SHOW, new object[] { msg });
    }

    public static void GC_Play_TurnTable(GC_Play_TurnTable_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.TURNTABLE_PLAY, new object[] { msg });
        DataEyeUtil.GetInstance().DataEyeCoinGain(msg);
    }
}
