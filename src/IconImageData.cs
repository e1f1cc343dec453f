using System;

/// <summary>
/// 图标ImageResData数据VO
/// </summary>
[Serializable]
public class IconImageData : ImageResData
{
    /// <summary>
    /// Icon images reuse ImageResData's three fields unchanged.
    /// </summary>
    public IconImageData()
	{

	}
}
