using System.Collections.Generic;

/// <summary>
/// Hands server replies to the panels that wait for them, keyed by EmDataType. A panel asks with
/// RequestData (and sends its own request message); the GC handler passes the reply to
/// ReceiveData, which keeps it and calls every callback registered for that key. A callback
/// stays, and hears each later reply, until RemoveCallBack, RemoveDataAndRelatedCallBack or
/// RemoveAllData removes it; panels register theirs on opening and remove them on closing.
/// </summary>
public class DynamicDataCenter
{
    public delegate void DataReceiveDelegate(params object[] objs);

    private static Dictionary<EmDataType, object[]> dataMap = new Dictionary<EmDataType, object[]>();
    private static Dictionary<EmDataType, List<DataReceiveDelegate>> callBackMap = new Dictionary<EmDataType, List<DataReceiveDelegate>>();

    /// <summary>
    /// Registers callBack for type. Once data has been received for type, callBack is called at
    /// once with no arguments: it draws from what the data centers hold, and a reply kept from
    /// before (a challenge, a buy) is not handed over again as if it had just come. Callers pass
    /// lasting (true) for a listener they keep until they remove it, which is how every callback
    /// is kept, so the flag changes nothing.
    /// </summary>
    public static void RequestData(EmDataType type, DataReceiveDelegate callBack, bool lasting = false)
    {
        if (callBack == null)
        {
            return;
        }
        List<DataReceiveDelegate> list;
        if (!callBackMap.TryGetValue(type, out list))
        {
            list = new List<DataReceiveDelegate>();
            callBackMap.Add(type, list);
        }
        if (!list.Contains(callBack))
        {
            list.Add(callBack);
        }

        if (dataMap.ContainsKey(type))
        {
            callBack();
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

        List<DataReceiveDelegate> list;
        if (!callBackMap.TryGetValue(type, out list) || list.Count == 0)
        {
            return;
        }
        // A callback may register or remove callbacks, so the loop runs over a copy.
        DataReceiveDelegate[] calls = list.ToArray();
        for (int i = 0; i < calls.Length; i++)
        {
            calls[i](data);
        }
    }

    public static void RemoveCallBack(EmDataType type, DataReceiveDelegate callBack)
    {
        List<DataReceiveDelegate> list;
        if (callBackMap.TryGetValue(type, out list))
        {
            list.Remove(callBack);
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
