/*
 * Serializable head-icon image row; adds no fields beyond ImageResData.
 */
using System;

/// <summary>
/// 头像ImageResData数据VO
/// </summary>
[Serializable]
public class HeadIconImageData : ImageResData
{
    public HeadIconImageData()
	{

	}


}
