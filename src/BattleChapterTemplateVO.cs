/// <summary>
/// BattleChapterTemplateVO valueObject
/// 战场章节设定表
/// </summary>
using System;

/// <summary>
/// A row of the chapter table. Each of the three gift sets has a matching condition string.
/// </summary>
[System.Serializable]
public class BattleChapterTemplateVO
{

    /// <summary>
    /// 唯一ID
    /// </summary>
    public int ID;  
    /// <summary>
    /// 关联关卡ID
    /// </summary>
    public int levelID;
    /// <summary>
    /// 章节名
    /// </summary>
    public string chapterInfoName;
    /// <summary>
    /// 章节介绍
    /// </summary>
    public string chapterInfoDesc;
    /// <summary>
    /// 奖励包1
    /// </summary>
    public int chapterGiftSet1;
    /// <summary>
    /// 给予条件1
    /// </summary>
    public string starGift1;
    /// <summary>
    /// 奖励包2
    /// </summary>
    public int chapterGiftSet2;
    /// <summary>
    /// 给予条件2
    /// </summary>
    public string starGift2;
    /// <summary>
    /// 奖励包3
    /// </summary>
    public int chapterGiftSet3;
    /// <summary>
    /// 给予条件3
    /// </summary>
    public string starGift3;
    /// <summary>
    /// 关卡类型
    /// </summary>
    public int levelType;
    /// <summary>
    /// 模型坐标
    /// </summary>
    public string modelCoordinate;

}
