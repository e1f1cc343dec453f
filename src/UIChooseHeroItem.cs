/*
 * A grid cell that shows one hero entry in a selection list. SetInfo reads the ItemInfo from the
 * grid data and finds the hero template, trying the owned hero first and the template table
 * second. It then fills the level, name, status flags, portrait and compound red point, and
 * finally syncs the selection. The selected state lives in three places: the toggle,
 * itemData.bSelectedState and itemInfo.isCheck. SetSelectedState writes all three together.
 * SetChooseNum drives a count badge that every SetInfo call clears.
 */
using UnityEngine;

public class UIChooseHeroItem : UISuperGridItemCtrl {

    /// <summary>
    /// 物品详情
    /// </summary>
    public ItemInfo itemInfo;
    /// <summary>
    /// 武将头像控件
    /// </summary>
    public HeroPortraitCtrl portrait;
    /// <summary>
    /// 武将等级控件
    /// </summary>
    public UILabel labelLevel;
    /// <summary>
    /// 武将名称控件
    /// </summary>
    public UILabel labelName;
    /// <summary>
    /// 武将碎片图标
    /// </summary>
    public UISprite heroFragmentMark;
    /// <summary>
    /// 选中按钮
    /// </summary>
    public UIToggle toggle;
    /// <summary>
    /// 选中数字控件
    /// </summary>
    public UILabel lblChooseNum;
    /// <summary>
    /// 武将数字控件
    /// </summary>
    public UILabel num;

    /// <summary>
    /// 已上阵图标
    /// </summary>
    public GameObject formationFlag;
    /// <summary>
    /// 未拆卖图标
    /// </summary>
    public GameObject unSplitFlag;

    /// <summary>
    /// 驻守中图标
    /// </summary>
    public GameObject stationFlag;

    /// <summary>
    /// 武将信息
    /// </summary>
    public HeroData heroData;
    /// <summary>
    /// Kept so SetSelectedState can write the selection back into the grid data. SetSelectedState
    /// dereferences both this and itemInfo, so SetInfo must have run first.
    /// </summary>
    public UISuperGridItemInfo itemData;


    /// <summary>
    /// 武将合成红点
    /// </summary>
    public UIRedPointHeroCompound heroCompoundRedPointCtrl;
    /// <summary>
    /// 是否允许取消勾选
    /// </summary>
    public bool toggleCanCancleCheck = true;

    public override void SetInfo(UISuperGridItemInfo _data) {
        this.gameObject.SetActive(true);
        itemData = _data;
        itemInfo = _data.mDataBase as ItemInfo;

        // The badge starts empty on every fill, so any count must be set after SetInfo.
        SetChooseNum(0);
        if (heroFragmentMark != null) {
            heroFragmentMark.gameObject.SetActive(false);
        }

        if (itemInfo != null) {
            // Copies the item's choice of an instant or animated toggle switch. ItemInfo.SetEmpty
            // sets instantTween to true.
            toggle.instantTween = itemInfo.instantTween;
            if (itemInfo.itemType == (int)ItemType.HERO) {
                HeroTemplateVO vo = null;

                // An owned hero supplies its own template. Otherwise the template is looked up by
                // itemId, and vo may still end up null.
                heroData = HeroDataCenter.GetHeroDataByHeroId(itemInfo.itemId);
                if (heroData != null) {
                    vo = heroData.heroTmpl;
                }
                else {
                    vo = HeroTemplateVODataCenter.GetTemplateVO(itemInfo.itemId, true);
                }
                if (labelLevel != null) {
                    labelLevel.gameObject.SetActive(true);
                    labelLevel.text = itemInfo.itemLv.ToString();
                }

                if (labelName != null) {
                    // The name is left empty when no template was found, as the portrait below
                    // is.
                    labelName.text = vo != null ? MUtils.GetHeroQualityColor(0) + StormLocalization.Get(vo.nameType) + "[-]" : string.Empty;
                }

                // All three flags are hidden first so that none stays visible from an earlier
                // SetInfo call. At most one is then shown.
                if (formationFlag != null)
                    formationFlag.SetActive(false);

                if (unSplitFlag != null)
                    unSplitFlag.SetActive(false);

                if (stationFlag != null)
                    stationFlag.SetActive(false);

                // Only one branch can run. Locked and UnOpen match none of them, so every flag
                // stays hidden for those types.
                if (itemInfo.heroType == ItemInfo.HeroType.None && formationFlag != null) { 
                    formationFlag.SetActive(false);
                }
                else if (itemInfo.heroType == ItemInfo.HeroType.Formation && formationFlag != null) {
                    formationFlag.SetActive(true);
                }
                else if (itemInfo.heroType == ItemInfo.HeroType.UnSplit && unSplitFlag != null) {
                    unSplitFlag.SetActive(true);
                }
                else if (itemInfo.heroType == ItemInfo.HeroType.Stationed && stationFlag != null) {
                    stationFlag.SetActive(true);
                }

                if (num != null) {
                    num.gameObject.SetActive(false);
                }

                if (portrait != null) {

                    // With no template the portrait is emptied, matching the empty name above.
                    if (vo == null) {
                        portrait.SetEmpty();
                    }
                    else {
                        portrait.showJob = itemInfo.showJob;

                        portrait.SetPortrait(vo.heroID, vo.piture, vo.heroType, vo.campType, vo.star, false, 0, itemInfo.itemLv, itemInfo.isGrey);
                    }
                    // The lock state is the HeroType value as an int. With ignoreLock the state is
                    // forced to 0, which is None, and the normal tips are cleared.
                    if (!itemInfo.ignoreLock) {
                        portrait.SetPortraitLockState((int)itemInfo.heroType);
                        portrait.customTips = itemInfo.customTips;
                        portrait.customLockTips = itemInfo.customLockTips;
                    }
                    else {
                        portrait.SetPortraitLockState(0);
                        portrait.customTips = string.Empty;
                    }

                    // This runs after the ignoreLock branch, so an unopened slot shows its lock
                    // state even when ignoreLock is set.
                    if (itemInfo.heroType == ItemInfo.HeroType.UnOpen) {
                        portrait.SetPortraitLockState((int)ItemInfo.HeroType.UnOpen);
                    }
                }



                //武将合成红点
                if (heroCompoundRedPointCtrl != null && vo != null) {
                    // Skipped when no template was found, since the camp type comes from the
                    // template.
                    heroCompoundRedPointCtrl.SetInfo(new HeroCompoundRedPointData(EnumHeroCompoundRedPointType.Type_Hero, itemInfo.itemId, vo.campType));
                }
            }

            if (toggle != null) {
                // Being on the formation or already checked forces the cell selected. Otherwise
                // the grid data keeps whatever bSelectedState it already had. Without a toggle,
                // none of this syncing happens.
                if (itemInfo.isOnFormation || itemInfo.isCheck) {
                    itemData.bSelectedState = true;
                }
                this.SetSelectedState(itemData.bSelectedState);
            }

        }
    }


    /// <summary>
    /// Keeps the toggle, the grid data and the ItemInfo in agreement. The toggle is optional, but
    /// itemData and itemInfo must not be null.
    /// </summary>
    public override void SetSelectedState(bool tf) {
        if (toggle != null) {
            toggle.value = tf;
        }
        itemData.bSelectedState = tf;
        itemInfo.isCheck = tf;
    }

    //设置选中数量角标
    public void SetChooseNum(int count) {
        if (lblChooseNum != null) {
            // Zero or a negative count clears the badge instead of showing a number.
            if (count > 0)
                lblChooseNum.text = count.ToString();
            else
                lblChooseNum.text = string.Empty;
        }
    }

    /// <summary>
    /// 刷新武将红点
    /// </summary>
    public void RefreshHeroCompoundRedPoint()
    {
        if (this.heroCompoundRedPointCtrl != null)
        {
            // Resets the compound red point so that it evaluates its state again.
            this.heroCompoundRedPointCtrl.Reset(null);
        }
    }
}
