/*
 * A grid cell in the awakening choice list that shows either a hero fragment or a bag item, with a
 * checkbox mirrored from RewardItemDataCheck.isCheck. Fragment rows show the held count against
 * the synthesis count and an acquire button. OnCheckBtnClick refuses to check a fragment below its
 * synthesis count; otherwise it stores the value and notifies handleObject through SendMessage.
 * OnAcquireBtnClicked opens the material origin panel with the fragmentID and template saved by
 * SetInfo.
 */
using UnityEngine;

public class UIAwakeChooseDebrisItemCtrl : UISuperGridItemCtrl
{
	public HeroDebrisData data;

	public HeroPortraitCtrl portrait;

	public UILabel labelName;

	public UILabel labelProgress;

	public UISprite spriteQualityMark;

	public GameObject goAcquireBtn;

	public GameObject debrisGroup;

	public GameObject itemGroup;

    public UIIconCtrl itemIcon;

	public UIToggle checkToggle;

	public RewardItemDataCheck rewardItemData;

	private int fragmentID;

	private HeroFragmentTemplateVO fragmentTempVO;

	public override void SetInfo(UISuperGridItemInfo _data) {
		rewardItemData = (RewardItemDataCheck)_data.mDataBase;
		if (rewardItemData.rewardKind == (int)EItemType.HeroDebris || rewardItemData.rewardKind == (int)EItemType.HeroDebrisNotSingle) {
			itemGroup.SetActive(false);
			debrisGroup.SetActive(true);
			// The debris data is used without a null check; heroFragmentId divided by 100 is the
			// hero template id used for the template lookup and ownership check.
			data = HeroDataCenter.GetHeroDebrisDataByID(rewardItemData.rewardId);
			fragmentTempVO = data.heroDebrisTmpl;
			HeroTemplateVO heroTemp = StaticDataCenter.GetHeroTemplate(data.heroDebrisServerData.heroFragmentId / 100);
			// These early returns skip the checkbox update at the end, so the toggle keeps its
			// previous value.
			if (fragmentTempVO == null) {
				Debug.Log(string.Format("Hero debris template id = {0} is null", data.heroDebrisServerData.heroFragmentId));
				return;
			}
			if (heroTemp == null) {
				Debug.Log(string.Format("Hero template id = {0} is not found", data.heroDebrisServerData.heroFragmentId / 100));
				return;
			}
			fragmentID = fragmentTempVO.heroID;
			labelName.text = MUtils.GetHeroQualityColor(0) + StormLocalization.Get(fragmentTempVO.nameID) + "[-]";
			portrait.SetPortrait(null, heroTemp, 0, 0, 0, 0);
			spriteQualityMark.spriteName = MUtils.GetFragmentQualityBgName(0,heroTemp.reincarnation == 1);
			bool own = HeroDataCenter.IsHeroOwned_Reincarnation(data.heroDebrisServerData.heroFragmentId / 100);
			// The count gets one color tag when it reaches the synthesis count and another when
			// below; with 30 of 30 the first is used.
			if (data.heroDebrisServerData.count >= fragmentTempVO.synthesis) {
				labelProgress.text = "[5eff19]" + data.heroDebrisServerData.count + "[-]" + "/" + fragmentTempVO.synthesis;
			}
			else {
				labelProgress.text = "[ff1800]" + data.heroDebrisServerData.count + "[-]" + "/" + fragmentTempVO.synthesis;
			}
			// 未拥有英雄且碎片数量足够时才隐藏 获取 按钮
			bool canUpgrade = (own == false && data.heroDebrisServerData.count >= fragmentTempVO.synthesis);
 			goAcquireBtn.SetActive(!canUpgrade);
		} else {
			itemGroup.SetActive(true);
			debrisGroup.SetActive(false);
			// When the bag has no such item, the name and icon keep their previous content.
			ItemDataInfo item = BagDataCenter.GetItemByID(rewardItemData.rewardId);
			if (item != null) {
				ItemTemplateVO itemTemp = item.itemTemplateVO;
				labelName.text = StormLocalization.Get(itemTemp.nameID);
                itemIcon.SetInfo(itemTemp.itmeID, itemTemp.type, item.itemBagInfo.count, null); 
			}
		}
		
		checkToggle.value = rewardItemData.isCheck;
	}

	public void OnAcquireBtnClicked () {
		// Jump Hero channel
		UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", new object[] {
			fragmentID, fragmentTempVO.herocampType==0?(int)EItemType.HeroDebris:(int)EItemType.HeroDebrisNotSingle});
	}

	public void OnCheckBtnClick () {
		// Non-fragment rows always accept the toggle; fragment rows need count at least synthesis.
		// Otherwise the toggle is forced off, a tip is shown and handleObject is not notified.
		if ((rewardItemData.rewardKind != (int)EItemType.HeroDebris && rewardItemData.rewardKind != (int)EItemType.HeroDebrisNotSingle) || data.heroDebrisServerData.count >= fragmentTempVO.synthesis) {
			rewardItemData.isCheck = checkToggle.value;
		} else {
			checkToggle.value = false;
			UIPopTipsManager.PopText(StormLocalization.Get("hero_Awakening_DebrisNotEnough"), true);
			return;
		}
		handleObject.SendMessage ("OnChooseDebrisListItemClicked", this, SendMessageOptions.DontRequireReceiver);
	}
}
