using System;

/// <summary>
/// 静态表案例 ArtifactTemplateVO
/// </summary>
[System.Serializable]
public class ArtifactTemplateVO
{
    /// <summary>
    /// 宝物ID
    /// </summary>
    public int    artifactID ;  
    /// <summary>
    /// 宝物名字
    /// </summary>
    public string artifactName ;  
    /// <summary>
    /// 所属英雄
    /// </summary>
    public int    ownHero ;    
    /// <summary>
    /// 宝物Icon纹理
    /// </summary>
    public int    Icon;
    /// <summary>
    /// 宝物描述
    /// </summary>
    public string artifactDes;
    /// <summary>
    /// 宝物基础品质
    /// </summary>
    public int    basicgrade;
    /// <summary>
    /// 白色宝物模型ID
    /// </summary>
    public int    artifactModel1;
    /// <summary>
    /// 青色宝物模型ID
    /// </summary>
    public int    artifactModel2;
    /// <summary>
    /// 紫色宝物模型ID
    /// </summary>
    public int    artifactModel3;
    /// <summary>
    /// 橙色宝物模型ID
    /// </summary>
    public int    artifactModel4;
    /// <summary>
    /// 红色宝物模型ID
    /// </summary>
    public int    artifactModel5;
    /// <summary>
    /// 白色宝物英雄显示模型ID
    /// </summary>
    public int    artifactModelOnHero1;
    /// <summary>
    /// 青色宝物英雄显示模型ID
    /// </summary>
    public int    artifactModelOnHero2;
    /// <summary>
    /// 紫色宝物英雄显示模型ID
    /// </summary>
    public int    artifactModelOnHero3;
    /// <summary>
    /// 橙色宝物英雄显示模型ID
    /// </summary>
    public int    artifactModelOnHero4;
    /// <summary>
    /// 红色宝物英雄显示模型ID
    /// </summary>
    public int    artifactModelOnHero5;
    /// <summary>
    /// 宝物技能1
    /// </summary>
    public int    skillId1;
    /// <summary>
    /// 宝物技能2
    /// </summary>
    public int    skillId2;
    /// <summary>
    /// 宝物技能3
    /// </summary>
    public int    skillId3;
    /// <summary>
    /// 宝物技能4
    /// </summary>
    public int    skillId4;
    /// <summary>
    /// 宝物技能5
    /// </summary>
    public int    skillId5;
    /// <summary>
    /// 宝物精炼系列ID1
    /// </summary>
    public int    succinctId1;
    /// <summary>
    /// 宝物精炼系列ID2
    /// </summary>
    public int    succinctId2;
    /// <summary>
    /// 宝物精炼系列ID3
    /// </summary>
    public int    succinctId3;
    /// <summary>
    /// 宝物精炼系列ID4
    /// </summary>
    public int    succinctId4;
    /// <summary>
    /// 宝物精炼系列ID5
    /// </summary>
    public int    succinctId5;
}
