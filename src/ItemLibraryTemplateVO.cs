using System;

/// <summary>
/// 道具库数据VO
/// </summary>
[Serializable]
public class ItemLibraryTemplateVO
{
    public int ID;//道具库id
    public int libraryID;//道具库id
    public int itemType;//道具类型
    public int itemID;//道具ID
    public int itemNum;//道具数量
    public int weight;//权重
    /// <summary>
    /// Nonzero marks a recommendation, capped at three per libraryID; message is 0 or 1.
    /// </summary>
    public int isRecommend;// 是否推荐0为不推荐，非零为推荐.推荐数目限制为一个道具库3个
    public int message; //是否发送系统滚动消息  0：不发送，1：发送
    public int isImportant;//是否是高价值物品
}
