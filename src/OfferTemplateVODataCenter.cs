using UnityEngine;

/// <summary>
/// Holds the OfferTemplateVO rows (the club donation kinds) in table order.
/// </summary>
public class OfferTemplateVODataCenter : StaticDataCenterBase
{
	public OfferTemplateVO[] array;
	public static OfferTemplateVODataCenter instance;
	public override object[] CreateArray(int arrayNum)
	{
		array = new OfferTemplateVO[arrayNum];
		return array;
	}
	public override void Clear()
	{
	}
	public override void Init()
	{
		instance = this;
	}
}
