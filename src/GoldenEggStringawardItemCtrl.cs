/*
 * Grid row that shows its data item as text. A non-string item becomes null through the as cast.
 */
using UnityEngine;

public class GoldenEggStringawardItemCtrl : UISuperGridItemCtrl {
	public UILabel awardStringLabel;
	public override void SetInfo(UISuperGridItemInfo data) 
	{
		base.SetInfo(data);
		string dataStr = data.mDataBase as string;
		awardStringLabel.text = dataStr;
	}
}
