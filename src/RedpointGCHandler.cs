using UnityEngine;
/// <summary>
/// 红点数据
/// </summary>
public class RedpointGCHandler
{
    public RedpointGCHandler()
    {
    }

    /// <summary>
    /// 登录下发红点列表
    /// </summary>
    public static void GC_Red_Point(GC_Red_Point_Msg msg)
    {
        // The login red-dot list is applied as a whole by RedPointManager.
        RedPointManager.GetInstance().HandleRedPointMessage(msg);
    }

}
