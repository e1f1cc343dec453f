/*
 * Grid data for a linked hero; CompaireFunc sorts owned heroes first.
 */
using UnityEngine;

public class EuipmentsFatedHeroData : UISuperGridItemInfo
{
	public int heroID;
	public long heroKey;
	public bool isOwned;

	public static int CompaireFunc(EuipmentsFatedHeroData d1, EuipmentsFatedHeroData d2)
	{
		return d2.isOwned.CompareTo(d1.isOwned);
	}
}
