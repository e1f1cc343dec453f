/*
 * Chooses and shows the free and double icon pairs for the money tree. SetIcon looks up an on
 * image and an off image for each times value through MoneyTreeDataCenter, and ClickOver shows one
 * icon of each pair according to MoneyTreeDataCenter.isDouble.
 */
using UnityEngine;

/// <summary>
/// 金矿树翻倍/免费图标控制
/// </summary>
public class UIMoneyTreeDoubleIconCtrl : MonoBehaviour 
{
    public UIImageCtrl freeOnIcon;
    public UIImageCtrl freeOffIcon;
    public UIImageCtrl doubleOnIcon;
    public UIImageCtrl doubleOffIcon;
	
	public void SetIcon(int freeTimes, int payTimes)
	{
		int freeOnImageid = MoneyTreeDataCenter.GetImageidByTimes(freeTimes, true);
		int freeOffImageid = MoneyTreeDataCenter.GetImageidByTimes(freeTimes, false);
		int doubleOnImageid = MoneyTreeDataCenter.GetImageidByTimes(payTimes, true);
		int doubleOffImageid = MoneyTreeDataCenter.GetImageidByTimes(payTimes, false);
		
		// An image id of 0 leaves that icon's current image unchanged.
		if (freeOnImageid != 0)
		{
			freeOnIcon.SetImage(freeOnImageid);
		}
		if (freeOffImageid != 0)
		{
			freeOffIcon.SetImage(freeOffImageid);
		}
		if (doubleOnImageid != 0)
		{
			doubleOnIcon.SetImage(doubleOnImageid);
		}
		if (doubleOffImageid != 0)
		{
			doubleOffIcon.SetImage(doubleOffImageid);
		}
	}
	
	public void ClickOver()
	{
		// With isDouble 0, the free pair shows its on icon and the double pair its off icon; any
		// other value swaps both pairs.
		if (MoneyTreeDataCenter.isDouble == 0)
		{
			freeOnIcon.gameObject.SetActive(true);
			freeOffIcon.gameObject.SetActive(false);
			doubleOnIcon.gameObject.SetActive(false);
			doubleOffIcon.gameObject.SetActive(true);
		}
		else
		{
			freeOnIcon.gameObject.SetActive(false);
			freeOffIcon.gameObject.SetActive(true);
			doubleOnIcon.gameObject.SetActive(true);
			doubleOffIcon.gameObject.SetActive(false);
		}
	}
}
