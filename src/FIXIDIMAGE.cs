using System;

/// <summary>
/// 图标ImageResData数据VO
/// </summary>
[Serializable]
public class FIXIDIMAGE : ImageResData
{
    /// <summary>
    /// Adds no fields; every column comes from ImageResData's imageID, atlasName and imageName.
    /// </summary>
    public FIXIDIMAGE()
	{

	}
}
