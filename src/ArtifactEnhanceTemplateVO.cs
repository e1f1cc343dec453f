/// <summary>
/// ArtifactEnhanceTemplateVO valueObject
/// 宝物强化数量表
/// </summary>
using System;

/// <summary>
/// A row of the artifact enhance table. It gives the per-enhance share added to the three main
/// stats at each enhance count.
/// </summary>
[System.Serializable]
public class ArtifactEnhanceTemplateVO
{

    /// <summary>
    /// ID
    /// </summary>
    public int ID;  
    /// <summary>
    /// 强化数量
    /// </summary>
    public int num;
    /// <summary>
    /// 单次加三围比例
    /// </summary>
    public int onceRatio;

}
