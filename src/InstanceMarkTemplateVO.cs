using System;

/// <summary>
/// 副本记忆碑数据VO
/// </summary>
[Serializable]
public class InstanceMarkTemplateVO
{

    public int instanceID;//唯一ID,游戏中的关卡ID
    /// <summary>
    /// Three bundle names, one per quality tier, with hd and nice as the higher tiers.
    /// </summary>
    public string assetBundleName;//资源路径
    public string hdAssetBundleName;//高品质资源路径
    public string niceAssetBundleName;//最高资源路径

    public int change;//是否取得能量值差
    public string name;//关卡名称
}
