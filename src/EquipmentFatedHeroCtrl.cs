/*
 * Grid cell for a hero linked to an equipment. Unowned heroes are drawn at 60% grey. A click opens
 * the hero's attribute panel if the hero is owned, or the material-source panel if not. After
 * either choice, both the equipment and ornament detail panels are closed.
 */
using UnityEngine;

public class EquipmentFatedHeroCtrl : UISuperGridItemCtrl
{
	//武将图标
	public HeroPortraitCtrl heroIcon;

	[HideInInspector]
	public EuipmentsFatedHeroData myData;

	public override void SetInfo(UISuperGridItemInfo data)
	{
		myData = (EuipmentsFatedHeroData)data.mDataBase;
		
		heroIcon.SetPortrait(myData.heroID);
		heroIcon.bgImage.color = myData.isOwned ? new Color(1, 1, 1, 1) : new Color(0.6f, 0.6f, 0.6f, 1);
		heroIcon.heroIcon.uiSprite.color = myData.isOwned ? new Color(1, 1, 1, 1) : new Color(0.6f, 0.6f, 0.6f, 1);
		heroIcon.heroName.color = myData.isOwned ? new Color(1, 1, 1, 1) : new Color(0.6f, 0.6f, 0.6f, 1);
	}

	public void OnHeroPortraitCtrl(HeroPortraitCtrl ctrl)
	{
		if (myData.isOwned)
		{
			UIPanelManagerGlobal.instance.OpenPanel( "Global/HeroAttributePanel", 2, HeroDataCenter.GetHeroDataByHeroId(myData.heroID) );
		}
		else
		{
			UIPanelManagerLocal.instance.OpenPanel( "City/MaterialOriginPanel", myData.heroID, (int)EItemType.Hero );
		}
		UIPanelManagerGlobal.instance.ClosePanel("Global/EquipDetailPanel");
		UIPanelManagerGlobal.instance.ClosePanel("Global/OrnamentDetailPanel");
	}
}
