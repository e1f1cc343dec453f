/*
 * Shows a hero's skins in a collapsible list, previews the chosen skin's model and sends a request
 * to wear it. Opening stores the passed HeroData and refreshes the skin list held in
 * HeroDataCenter. It then fills the level, portrait, power, list and model. The list calls
 * OnSkinTabClick by name, which swaps the current item, updates the dress button and previews that
 * skin. currentSelectSkinItemCtrl is the state shared by click handling, the button state and the
 * wear request, and closing releases the display models.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroSkinChangePanel : UIPanelCtrlBase {

	/// <summary>
	/// Assigned on every open, so it refers to the most recently opened panel.
	/// </summary>
	public static HeroSkinChangePanel instance;

	public UILabel labelLevel;
	public HeroPortraitCtrl bigPortraitCtrl;
	public NumberEffect powerValue;
	public UIScrollView skinScrollView;

	public UICollapsibleListCtrl skinListCtrl;

	public HeroData herodata;

	public UIButton3 btnDress;

	private HeroSkinItemCtrl currentSelectSkinItemCtrl;

	#region OPCODE

	protected override void _OnOpen (params object[] obj) {
		instance = this;

		base._OnOpen(obj);	
		
		// obj[0] must be a HeroData; the direct cast throws for any other type.
		herodata = (HeroData)obj[0];

		// Update Hero Skin List
		HeroDataCenter.RefreshHeroSkinInfoList(herodata);

		// Must follow the refresh above, because the list, the worn-skin index and the item
		// lookups all read HeroDataCenter.heroSkinInfolist.
		UpdateHeroSkinUI();
	}

	protected override void _OnClose () {
		base._OnClose();

		DisplayModelManager.Release();
	}

	#endregion

	#region UPDATE_UI

	public void UpdateHeroSkinUI () {
		UpdateHeroInfoUI();
		SetSkinMode(herodata);

	}

	public void UpdateHeroInfoUI () {
		labelLevel.text = herodata.heroServerData.lv.ToString()+"/"+RoleDataCenter.roleInfoData.roleInfoBean.lv.ToString();
		bigPortraitCtrl.SetPortrait(herodata.heroServerData.skinList,herodata.heroTmpl, herodata.heroTmpl.star, herodata.heroServerData.fightPower, (int)herodata.heroServerData.stepLv, 0);

		powerValue.numValue = (int)herodata.heroServerData.fightPower;
		
		// The same index preselects the list and indexes itemList below, so the list must already
		// hold an item at that position.
		int selectIndex = HeroDataCenter.GetWearHeroSkinIndex() ;
		skinListCtrl.Set(HeroDataCenter.heroSkinInfolist.Count,HeroDataCenter.heroSkinInfolist,selectIndex);
		// The callback is bound by method name, so renaming OnSkinTabClick silently breaks skin
		// clicks.
		skinListCtrl.SetCallBackFunction(this.gameObject,"OnSkinTabClick");

		currentSelectSkinItemCtrl = (HeroSkinItemCtrl)skinListCtrl.itemList[selectIndex];
		SetDressBtnStatus(currentSelectSkinItemCtrl);
		RefreshTabStatus(selectIndex);
		skinScrollView.ResetPosition();
	}

	public void SetSkinMode (HeroData heroData) {
		if(heroData==null){
			return;
		}
		//模型显示
		DisplayModelManager.SetArtifactInfo(0, -1, true);
		// Uses the hero-panel display type, while OnSkinPreview shows skins with the formation
		// display type.
		DisplayModelManager.ShowModel(HeroDataCenter.GetHeroModel(herodata), true, EmModelDisplayType.HeroPanelHeroDisplayInfo);
		DisplayModelManager.PlayHeroBornSound(herodata.heroTmpl.heroID);
	}

	public void RefreshTabStatus(int selectTab) {
		// Clears every item before selecting one, so exactly one row is highlighted afterwards.
		for (int i = 0; i < skinListCtrl.itemList.Count; ++i) {
			((HeroSkinItemCtrl)skinListCtrl.itemList[i]).SetSelect(false);
		}
		((HeroSkinItemCtrl)skinListCtrl.itemList[selectTab]).SetSelect(true);
	}
	#endregion

	#region OPERATION

	public void OnSkinTabClick (HeroSkinItemCtrl skinItemCtrl) {
		skinItemCtrl.SetSelect(true);
		// Items are compared by myIndex; clicking the current item again keeps it selected and
		// leaves it expanded.
		if(currentSelectSkinItemCtrl.myIndex!=skinItemCtrl.myIndex){
			currentSelectSkinItemCtrl.SetSelect(false);
			// Collapses the previously expanded item so only the newly clicked one stays open.
			if(!currentSelectSkinItemCtrl.isCollapsed){
				currentSelectSkinItemCtrl.HideClick(null);
			}
		}
		currentSelectSkinItemCtrl = skinItemCtrl;
		SetDressBtnStatus(currentSelectSkinItemCtrl);
		OnSkinPreview(skinItemCtrl.heroSkinInfo.skinTemp);
	}

	public void OnSkinPreview(skinTemplateVO skin){
		if (skin == null) {
			return;
		}

		// Model Display
		DisplayModelManager.SetArtifactInfo(0, -1, true);
		int modleID = 0;
		// Skin type 1 shows the hero's own template model; any other type shows the model stored
		// on the skin template.
		if (skin.skinType == 1) {
			modleID = herodata.heroTmpl.model;
		} else {
			modleID = skin.model;
		}

		DisplayModelManager.ShowModel(modleID, true, EmModelDisplayType.FormationHeroDisplayInfo);
		DisplayModelManager.PlayHeroBornSound(herodata.heroTmpl.heroID);
	}

	#endregion

	/// <summary>
	/// Only sends the wear request; nothing on the panel changes here.
	/// </summary>
	public void OnChangeSkinBtnClicked() {
		if (currentSelectSkinItemCtrl != null) {
			//通过封包切换皮肤
			HeronewCGMessage.CG_Wear_Skin(currentSelectSkinItemCtrl.heroSkinInfo.skinTemp.skinID, currentSelectSkinItemCtrl.heroSkinInfo.heroId,true);
		}

	}

	/// <summary>
	/// No server record or status 0 enables the button, and status 1 disables it. Any other status
	/// leaves the button as it was.
	/// </summary>
	public void SetDressBtnStatus(HeroSkinItemCtrl skinItemCtrl) {
		if (skinItemCtrl.heroSkinInfo.skinServer == null) {
			btnDress.SetState(true);
			btnDress.enabled = true;
		} else if (skinItemCtrl.heroSkinInfo.skinServer.status == 0) {
			btnDress.SetState(true);
			btnDress.enabled = true;
		} else if (skinItemCtrl.heroSkinInfo.skinServer.status == 1) {
			btnDress.SetState(false);
			btnDress.enabled = false;
		} 


	}

	public void UpdateSkinItemClickStatus() {
		// Rebuilds the list from the shared skin list, keeping the current item's index selected.
		skinListCtrl.Set(HeroDataCenter.heroSkinInfolist.Count,HeroDataCenter.heroSkinInfolist,currentSelectSkinItemCtrl.heroSkinInfo.index);
	}

}
