using UnityEngine;
using System;

/// <summary>
/// 装备物品详情
/// </summary>
public class ItemInfo : IComparable {

    public long key;
    /// <summary>
    /// 物品类别
    /// </summary>
    public int itemType;
    /// <summary>
    /// 物品Id
    /// </summary>
    public int itemId;
    /// <summary>
    /// 背包内物品数量
    /// </summary>
    public int count;
    /// <summary>
    /// 装备等级
    /// </summary>
    public int itemLv;
    /// <summary>
    /// 排序值
    /// </summary>
    public Int64 sortValue;
    /// <summary>
    /// 是否选中
    /// </summary>
    public bool isCheck;
    /// <summary>
    /// 背包内可使用数量
    /// </summary>
    public int maxCount;
    
    ///<summary>
    ///物品品质
    ///</summary>
    public int grade;
    ///<summary>
    ///是否置灰
    ///</summary>
    public bool isGrey;
    ///<summary>
    ///是否显示job
    ///</summary>
    public bool showJob;

    /// <summary>
    /// 是否是紫金橙头像
    /// </summary>
    public bool isGoldPurpleHero = false;

    /// <summary>
    /// 是否已上阵,默认选中
    /// </summary>
    public bool isOnFormation = false;

    ///<summary>
    ///提示文本
    ///</summary>
    public string customTips;

    /// <summary>
    /// 提示文本 锁定
    /// </summary>
    public string customLockTips;

    /// <summary>
    /// 瞬时切换选中状态
    /// </summary>
    public bool instantTween;

    /// <summary>
    /// 忽略锁
    /// </summary>
    public bool ignoreLock = false;
    ///<summary>
    ///  武将状态类型
    ///</summary>
    public HeroType heroType;
    public enum HeroType
    {
        None        = 0,    //未装备
        Formation   = 1,    //已上阵
        UnSplit     = 2,    //未拆卖
        Stationed   = 3,    //驻守中
        Locked      = 4,    //已锁定
        UnOpen      = 5     //位置未开
    };
    ///<summary>
    ///英雄技能类型: 1为非PVP技能 2为PVP技能
    ///</summary>
    public enum HeroSkillType
    {
        NonPVPSkill = 1,
        PVPSkill    = 2,
    };
    ///<summary>
    ///装备类型
    ///</summary>
    public EquipType equipType;
    public enum EquipType
    {
        None        = 0,    //无类型
        Equip       = 1,    //武器
        Ornament    = 2,    //饰品
    };
    /// <summary>
    /// 已装备武将key
    /// </summary>
    public long heroKey;


    public int CompareTo(object other) // IComparable
    {
        // The cast throws if other is not an ItemInfo; a null other ranks this item after it.
        ItemInfo t = (ItemInfo) other;
        if (t == null)
        { 
            return 1;
        }
        // Sorting is ascending by sortValue only, so items with equal values keep no defined
        // order.
        return this.sortValue.CompareTo(t.sortValue);
    }

    /// <summary>
    /// Resets to an empty slot. itemType, heroType, equipType and the tip strings are left as they
    /// were, and instantTween is set to true, not cleared.
    /// </summary>
    public void SetEmpty()
    {
        key = 0;
        heroKey = 0;
        itemId = 0;
        count = 0;
        itemLv = 0;
        isCheck = false;
        maxCount = 0;
        grade = 0; 
        isGrey = false;
        isGoldPurpleHero = false;
        instantTween = true;
    }
}
public class UIChooseEquipItem : UISuperGridItemCtrl {

    /// <summary>
    /// 物品详情
    /// </summary>
    public ItemInfo itemInfo;
    /// <summary>
    /// 物品图标
    /// </summary>
    public UIIconCtrl iconCtrl;
    /// <summary>
    /// 等级文本
    /// </summary>
    public UILabel labelLevel;
    /// <summary>
    /// 名称文本
    /// </summary>
    public UILabel labelName;
    /// <summary>
    /// 已装备图标
    /// </summary>
    public GameObject equipFlag;
    /// <summary>
    /// 选中按钮
    /// </summary>
    public UIToggle toggle;
    /// <summary>
    /// 强化等级控件
    /// </summary>
    public UILabel enhanceLv;
    /// <summary>
    /// 精炼等级控件
    /// </summary>
    public UILabel refineLv;
    /// <summary>
    /// 装备信息
    /// </summary>
    public EquipDataInfo equipDataInfo;

    public override void SetInfo(UISuperGridItemInfo _data) {
        this.itemInfo = _data.mDataBase as ItemInfo;
        // Cleared first so a recycled cell never keeps the previous item's equipment data.
        this.equipDataInfo = null;

        if (itemInfo != null) {
            if (itemInfo.itemType == (int)ItemType.EQUIP) {
                // Assumes the key is still in the bag; a null result throws on the next line.
                equipDataInfo = BagDataCenter.GetEquipByKey(itemInfo.key);
                labelLevel.text = string.Format("Lv.{0}", equipDataInfo.equipBagInfo.lv);
                // Enhance and level labels both show the bag level; the refine label shows the
                // refine level.
                refineLv.text = BagDataCenter.GetEquipRefineLev(itemInfo.key).ToString();
                enhanceLv.text= string.Format("Lv.{0}", equipDataInfo.equipBagInfo.lv);
            }
            else if (itemInfo.itemType == (int)ItemType.ORNAMENT) {
                OrnamentDataInfo ornamentData = OrnamentDataCenter.GetShiPingByKey(itemInfo.key);
                labelLevel.text= string.Format("Lv.{0}", ornamentData.OrnamentBagInfo.lv);
                refineLv.text = ornamentData.OrnamentBagInfo.refinelv.ToString();
                enhanceLv.text= string.Format("Lv.{0}", ornamentData.OrnamentBagInfo.lv);
            }

            iconCtrl.SetInfoWithJudge(itemInfo.itemType, itemInfo.itemId);
            toggle.value = itemInfo.isCheck;
            CommonItemInfoBundle data = MaterialOriginPanel.GetCommonItemInfo(itemInfo.itemType, itemInfo.itemId, true);
            labelName.text = MUtils.GetHeroQualityColor(data.grade) + StormLocalization.Get(data.nameID) + "[-]";


            // equipType is only set when the item is worn by a hero, so this flag marks equipped
            // items.
            equipFlag.gameObject.SetActive(itemInfo.equipType!=ItemInfo.EquipType.None);
        }
    }

    public void OnCheck() {
        // The toggle drives the data, and the handler object is then told through
        // OnItemCheckClick; it may reverse the check.
        itemInfo.isCheck = toggle.value;
        handleObject.SendMessage("OnItemCheckClick", this, SendMessageOptions.DontRequireReceiver);
    }
}
