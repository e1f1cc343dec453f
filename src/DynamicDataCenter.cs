using System.Collections.Generic;

/// <summary>
/// Hands server replies to the panels that wait for them, keyed by EmDataType. A panel asks with
/// RequestData (and sends its own request message); the GC handler passes the reply to
/// ReceiveData, which keeps it and calls every callback registered for that key. A callback
/// registered without the lasting flag is called once and then dropped.
/// </summary>
public class DynamicDataCenter
{
    public delegate void DataReceiveDelegate(params object[] objs);

    private class CallBackInfo
    {
        public DataReceiveDelegate callBack;
        public bool lasting;
    }

    private static Dictionary<EmDataType, object[]> dataMap = new Dictionary<EmDataType, object[]>();
    private static Dictionary<EmDataType, List<CallBackInfo>> callBackMap = new Dictionary<EmDataType, List<CallBackInfo>>();

    /// <summary>
    /// Registers callBack for type. Data already received for type is handed over at once.
    /// </summary>
    public static void RequestData(EmDataType type, DataReceiveDelegate callBack, bool lasting = false)
    {
        if (callBack == null)
        {
            return;
        }
        List<CallBackInfo> list;
        if (!callBackMap.TryGetValue(type, out list))
        {
            list = new List<CallBackInfo>();
            callBackMap.Add(type, list);
        }
        CallBackInfo info = list.Find(c => c.callBack == callBack);
        if (info == null)
        {
            info = new CallBackInfo();
            info.callBack = callBack;
            list.Add(info);
        }
        info.lasting = info.lasting || lasting;

        object[] data;
        if (dataMap.TryGetValue(type, out data))
        {
            if (!info.lasting)
            {
                list.Remove(info);
            }
            callBack(data);
        }
    }

    /// <summary>
    /// Keeps the data for type and calls every callback waiting for it.
    /// </summary>
    public static void ReceiveData(EmDataType type, params object[] data)
    {
        if (data == null)
        {
            data = new object[0];
        }
        dataMap[type] = data;

        List<CallBackInfo> list;
        if (!callBackMap.TryGetValue(type, out list) || list.Count == 0)
        {
            return;
        }
        // A callback may register or remove callbacks, so the loop runs over a copy.
        CallBackInfo[] calls = list.ToArray();
        list.RemoveAll(c => !c.lasting);
        for (int i = 0; i < calls.Length; i++)
        {
            calls[i].callBack(data);
        }
    }

    public static void RemoveCallBack(EmDataType type, DataReceiveDelegate callBack)
    {
        List<CallBackInfo> list;
        if (callBackMap.TryGetValue(type, out list))
        {
            list.RemoveAll(c => c.callBack == callBack);
        }
    }

    /// <summary>
    /// Drops the kept data of type and every callback waiting for it.
    /// </summary>
    public static void RemoveDataAndRelatedCallBack(EmDataType type)
    {
        dataMap.Remove(type);
        callBackMap.Remove(type);
    }

    public static void RemoveAllData()
    {
        dataMap.Clear();
        callBackMap.Clear();
    }
}
