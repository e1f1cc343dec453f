using System;

/// <summary>
/// other图片的VO
/// </summary>
[Serializable]
public class OtherImageData : ImageResData
{
    /// <summary>
    /// Other images reuse ImageResData's three fields without additions.
    /// </summary>
    public OtherImageData()
	{

	}
}
