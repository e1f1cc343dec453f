/*
 * Draws one stage cell in the stage list, greyed out with a level notice while locked, and shows a
 * highlight when selected.
 */
using UnityEngine;

public class UIDailyInstanceItem : UISuperGridItemCtrl {
	public UILabel rankingLabel;
	public UILabel nameLabel;
	public UIImageCtrl levelImage;
	public UISprite select; 
	public UISprite bg;
	public UISprite bgName;
	public DialyInstanceItem instanceItem; 
	public override void SetInfo(UISuperGridItemInfo data)
	{
		instanceItem = data.mDataBase as DialyInstanceItem;
		// If the payload is not a DialyInstanceItem, the cell's widgets are left as they were.
		if(instanceItem != null)
		{
	
			int lv = RoleDataCenter.roleInfoData.roleInfoBean.lv;
			// Unlocked at openLv: white tint and no notice. Below it, the notice shows openLv, and
			// bg, bgName and the level image share a near-black tint.
			if(lv >= instanceItem.instance.openLv)
			{
				rankingLabel.gameObject.SetActive(false);
				bg.color = new Color32(255,255,255,255);
			}
			else
			{
				rankingLabel.gameObject.SetActive(true);
				rankingLabel.text = string.Format(StormLocalization.Get("DailyInstanceLimitLevel"),instanceItem.instance.openLv);
				bg.color = new Color32(1,0,0,255);
			}
				
			bgName.color = bg.color;
			levelImage.uiSprite.color = bg.color;		
			
			nameLabel.text = StormLocalization.Get(instanceItem.instance.instanceNameID2);

			levelImage.SetImage(instanceItem.instance.level);
		}
	}

	public override void SetSelectedState(bool tf)
	{
		select.gameObject.SetActive(tf);
		base.SetSelectedState(tf);
	}
}
