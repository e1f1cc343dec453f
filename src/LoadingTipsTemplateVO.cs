using System;

/// <summary>
/// 加载界面小贴士数据VO
/// </summary>
[Serializable]
public class LoadingTipsTemplateVO
{
    public int ID;//编号
    /// <summary>
    /// textureID links to an advertising image number, like advertisingID in LoadingShowTemplateVO.
    /// </summary>
    public int textureID;//对应广告图编号
    public string desID;//小贴士描述语言包
    public LoadingTipsTemplateVO()
	{
    }

}
