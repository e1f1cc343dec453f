/*
 * A grid cell in the awakening choice list that shows either a hero or a bag item, with a checkbox
 * mirrored from the row's RewardItemDataCheck. Hero rows show level, name with step suffix, power,
 * portrait and a PVP formation mark. Every check click is accepted and forwarded to handleObject.
 */
using UnityEngine;

/// <summary>
/// 觉醒 选择被合成英雄界面 Item
/// </summary>
public class UIAwakeChooseHeroItemCtrl : UISuperGridItemCtrl
{
	public HeroData data;

	public HeroPortraitCtrl portrait;

	public UILabel labelLevel;

	public UILabel powerValue;

	public GameObject inPVPMark;

	public GameObject heroGroup;

	public GameObject itemGroup;

    public UIIconCtrl itemIcon;
	public UILabel labelName;

	public UIToggle checkToggle;

	public RewardItemDataCheck rewardItemData;


	public override void SetInfo(UISuperGridItemInfo _data) {
		rewardItemData = (RewardItemDataCheck)_data.mDataBase;
		if (rewardItemData.rewardKind == (int)EItemType.Hero) {
			itemGroup.SetActive(false);
			heroGroup.SetActive(true);
			// The hero data is used without a null check, so the id must belong to an owned hero.
			data = HeroDataCenter.GetHeroDataByHeroId(rewardItemData.rewardId);
			HeroTemplateVO heroTemp = data.heroTmpl;
			labelLevel.text = "LV." + data.heroServerData.lv;
			// A positive step appends "+N" to the name, so step 2 gives "Name+2".
			if (data.heroServerData.stepLv > 0) {
				labelName.text = MUtils.GetHeroQualityColor(0) + StormLocalization.Get(heroTemp.nameType) + "+" + data.heroServerData.stepLv + "[-]";
			}
			else {
				labelName.text = MUtils.GetHeroQualityColor(0) + StormLocalization.Get(heroTemp.nameType) + "[-]";
			}
			powerValue.text = data.heroServerData.fightPower.ToString();
			portrait.SetPortrait(data.heroServerData.skinList, heroTemp, data.heroTmpl.star, 0, 0, 0);
			// Hero In PVP
			inPVPMark.SetActive(ArenaDataCenter.IsHeroInFormation(data.heroServerData.key)!=null);
			// Places the level label 10 units past the end of the name, so it depends on the name
			// text set above.
			float xPos = labelName.transform.localPosition.x + labelName.localSize.x + 10;
			Vector3 tempPos = labelLevel.transform.localPosition;
			tempPos.x = xPos;
			labelLevel.transform.localPosition = tempPos;
		} else {
			itemGroup.SetActive(true);
			heroGroup.SetActive(false);
			ItemDataInfo item = BagDataCenter.GetItemByID(rewardItemData.rewardId);
			if (item != null) {
				ItemTemplateVO itemTemp = item.itemTemplateVO;
				labelName.text = StormLocalization.Get(itemTemp.nameID);
				itemIcon.SetInfo(itemTemp.itmeID, itemTemp.type, item.itemBagInfo.count, null);  
			}
		}
		
		checkToggle.value = rewardItemData.isCheck;
	}

	public void OnCheckBtnClick () {
		// Unlike the fragment cell, no condition is checked before storing and forwarding.
		rewardItemData.isCheck = checkToggle.value;
		handleObject.SendMessage ("OnChooseHeroItemClicked", this, SendMessageOptions.DontRequireReceiver);
	}
}

/// <summary>
/// Adds a check flag to RewardItemData; both choice cells read it in SetInfo and write it on click,
/// so the choice lives on the data object.
/// </summary>
public class RewardItemDataCheck : RewardItemData
{
	public bool isCheck;
}
