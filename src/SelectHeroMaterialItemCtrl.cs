/*
 * Grid cell type for the hero-material pick list, holding a hero icon sprite and a selected-state
 * background.
 */
using UnityEngine;

public class SelectHeroMaterialItemCtrl : UISuperGridItemCtrl
{
	private HeroData _heroData = null;
	
	public UISprite heroIcon;
	public GameObject selectedBg;
	
	public override void SetInfo( UISuperGridItemInfo data )
	{
	}
}
