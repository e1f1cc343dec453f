/*
 * Controls one awakening material slot. An itemId below 100 is a generic requirement, any hero of
 * a given quality: it is shown by a placeholder icon and filled by the player through the add
 * button. Any other itemId is a specific hero, satisfied by owning enough of its fragments
 * (preferred unless isAwakenHero) or by owning the hero. choosedItemId and choosedItemType record
 * what the slot will consume; they stay 0 and None while it is unmet. Refresh re-runs SetData with
 * the stored index, id and flag.
 */
using UnityEngine;

public class HeroAwakenMaterialCtrl : MonoBehaviour {
    public HeroInfoPanelAwakenPage awakenPage;
    /// <summary>
    /// Placeholder icons drawn in empty generic slots.
    /// </summary>
    private const int anyPurpleHeroIconId = 9009170;
    private const int anyRedHeroIconId = 9009171;
    private const int anyGoldHeroIconId = 9009172;

    public GameObject deleteBtn;
    public GameObject addBtn;
    public UIIconCtrl iconCtrl;
    public GameObject grayMask;

    [HideInInspector]
    public int index;
    [HideInInspector]
    public bool isAdvanceLvEnough;

    private int itemId;
    private bool isAwakenHero;

    RewardItemData choosedItem;//传过来的参数指针
    [HideInInspector]
    public int choosedItemId;//在index范围内的道具id
    public int choosedItemType;//选中的道具类型

    public void SetData(int index, int itemId, RewardItemData choosedItem, bool isAwakenHero) {
        this.choosedItem = choosedItem;
        this.index = index;
        this.itemId = itemId;
        this.isAwakenHero = isAwakenHero;

        // Reset first, so any unmet requirement leaves 0 and None.
        choosedItemId = 0;
        choosedItemType = (int)EItemType.None;

        bool isHide = false;
        // An id of 0 is only logged: the icon, mask and buttons keep their previous state.
        if (itemId == 0) {
            Debug.LogError("item id is 0");
        } else if (IsUnspecialedHero(itemId)) 
        {
            if (choosedItem != null) {
                choosedItemId = choosedItem.rewardId;
                choosedItemType = choosedItem.rewardKind;
                int needCount = 1;
                // A chosen fragment shows its synthesis count; a missing fragment template gives
                // -1.
                if (choosedItem.rewardKind == (int)EItemType.HeroDebris || choosedItem.rewardKind == (int)EItemType.HeroDebrisNotSingle){
                    HeroFragmentTemplateVO tmpl = HeroFragmentTemplateVODataCenter.GetTemplateVO(choosedItem.rewardId,true);
                    needCount = (tmpl != null ? tmpl.synthesis : -1);
                }
                
                iconCtrl.SetInfo(choosedItem.rewardId, choosedItem.rewardKind, needCount);
            }
            else if (itemId == 1) {
                iconCtrl.SetInfoWithJudge(null, 0, anyRedHeroIconId, (int)HeroLevelMap.LEVEL_4, 0, null, false, false, -1, true);
            } else if (itemId == 2) {
                iconCtrl.SetInfoWithJudge(null, 0, anyGoldHeroIconId, (int)HeroLevelMap.LEVEL_5, 0, null, false, false, -1, true);
            } else {
                iconCtrl.SetInfoWithJudge(null, 0,anyPurpleHeroIconId, (int)HeroLevelMap.LEVEL_3, 0, null, false, false, -1, true);
            }
            grayMask.SetActive(false);

            // Exactly one of delete and add is visible, depending on whether something was chosen.
            deleteBtn.SetActive(choosedItem != null);
            addBtn.SetActive(choosedItem == null);
        } 
        else
        {
            // Fragment ids are hero ids times 100, e.g. hero 1001 has fragment 100100.
            int debrisID = itemId * 100;
           
            HeroFragmentTemplateVO temp = HeroFragmentTemplateVODataCenter.GetTemplateVO(debrisID,true);
            int needCount = temp.synthesis;
            isHide = HeroDataCenter.GetHeroDebrisCountByID(debrisID) >= needCount;
            // While awakening a hero, fragments are skipped and only an owned copy of the hero
            // counts.
            if (isHide && !isAwakenHero) 
            {
                //碎片优先
                choosedItemId = debrisID;
                // herocampType 0 maps to HeroDebris; any other value maps to HeroDebrisNotSingle.
                choosedItemType = (temp.herocampType == 0 ? (int)EItemType.HeroDebris : (int)EItemType.HeroDebrisNotSingle);
                iconCtrl.SetInfo(debrisID,
                    (temp.herocampType == 0 ? (int)EItemType.HeroDebris : (int)EItemType.HeroDebrisNotSingle),
                    needCount);

            } else {
                isHide = HeroDataCenter.GetHeroDataByHeroId(itemId) != null;
                if (isHide) {
                    choosedItemId = itemId;
                    choosedItemType = (int)EItemType.Hero;
                    iconCtrl.SetInfo(itemId, (int)EItemType.Hero, 1);
                } else {
                    // Unmet: the slot shows the fragment icon with its needed count under the gray
                    // mask, and nothing is recorded as chosen.
                    iconCtrl.SetInfo(debrisID,
                        (temp.herocampType == 0 ? (int)EItemType.HeroDebris : (int)EItemType.HeroDebrisNotSingle),
                        needCount);
                }
            }
            grayMask.SetActive(!isHide);

            // Specific-hero slots are filled automatically, so neither button is shown.
            deleteBtn.SetActive(false);
            addBtn.SetActive(false);
        }
        // A false isAdvanceLvEnough greys every slot, and the add and
        // remove buttons refuse with a tip.
        if (!isAdvanceLvEnough) {
            grayMask.SetActive(true);
        }
    }

    public void Refresh(RewardItemData item) {
        SetData(this.index, this.itemId, item, this.isAwakenHero);
    }

    /// <summary>
    /// Ids below 100 are generic quality requirements; larger ids are actual hero ids.
    /// </summary>
    public static bool IsUnspecialedHero(int material) {
        return material < 100;
    }

    public void OnAddBtnClicked() {
        if (!isAdvanceLvEnough)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("HeroAwaken_Order_number"), true);
            return;
        }
        UIHeroInfoPanel.instance.awakenPage.OpenChooseMaterialPanel();
    }

    public void OnRemoveBtnClicked() {
        if (!isAdvanceLvEnough)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("HeroAwaken_Order_number"), true);
            return;
        }
        // Removes the item from the page's chosen list, then redraws the slot as empty.
        awakenPage.RemoveChoosedItemData(choosedItem);
        Refresh(null);
    }

}
