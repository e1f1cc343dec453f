/// <summary>
/// Passes each copy-related server reply to DynamicDataCenter, tagged with its own EmDataType key
/// and carrying the message; the nextIn reply has no effect.
/// </summary>
public class ElisitcopyGCHandler
{
    public ElisitcopyGCHandler()
    {
    }

    public static void GC_Elisitcopy_Info(GC_Elisitcopy_Info_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.ELISITCOPY_INFODATA, msg);
    }

    public static void GC_Elisitcopy_open(GC_Elisitcopy_open_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.ELISITCOPY_OPEN, msg);
    }

    public static void GC_Elisitcopy_openBox(GC_Elisitcopy_openBox_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.ELISITCOPY_OPENBOX, msg);
    }

    public static void GC_Elisitcopy_finish(GC_Elisitcopy_finish_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.ELISITCOPY_FINISH, msg);
    }

    public static void GC_Elisitcopy_nextIn(GC_Elisitcopy_nextIn_Msg msg)
    {
    }
}
