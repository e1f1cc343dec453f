/*
 * Static helpers that shop and reward screens use to read how much of an item or currency the
 * player owns, fill icons and names from templates, pick cost icons and build the purchase-limit
 * line under a shop item. GetItemNum routes currencies to GetCostOwnNum and other kinds to the
 * bag, hero, ornament or god-beast data centres. SetShopPromptText picks a localized message from
 * the shop type and purchase model, then lets a VIP requirement override it. Most lookups fall
 * back to 0, or leave outputs at their defaults, when a template or data entry is missing.
 */
using UnityEngine;

public class ShopUtil {

    /// <summary>
    /// Icon ids indexed by cost type as labelled; the first two entries share one id.
    /// </summary>
    public static int[] COST_ICON = new int[] {
        9000502,//金币
        9000502,//钻石
        9000501,//荣誉值
        9000504,//竞技场印章
        9000505,//公会贡献
        9000506,//掷骰子分数
        9000507,//竞赛积分
        9000508,//奇兵挖宝
    };

    /// <summary>
    /// Returns how many of the given item the player owns, or 0 for types not listed below.
    /// </summary>
    public static long GetItemNum(EItemType itemType, int itemId) {
        switch (itemType) {
            case EItemType.Silver:
            case EItemType.Diamond:
            case EItemType.HeroExp:
            case EItemType.PlayerExp:
            case EItemType.Strength:
            case EItemType.Energy:
            case EItemType.Honor:
            case EItemType.herosoul:
            case EItemType.vipnumber:
            case EItemType.Essence:
            case EItemType.ClubContribute:
            case EItemType.OwnFeats:
            case EItemType.ClubExp:
            case EItemType.ShakeDice:
            case EItemType.CompetitionJiFen:
            case EItemType.MiddleHonor:
            case EItemType.AdvanceHonor:
            case EItemType.RouletteScore:
            case EItemType.Mineral:
            case EItemType.WuExploit:
            case EItemType.LadderMatchMedal:
            case EItemType.LadderMatchScore:
                // Currencies ignore itemId and pass sellId 0, so this path never reads bag items.
                return GetCostOwnNum(itemType, 0);
            //背包
            case EItemType.NormalItem:
                return BagDataCenter.GetItemNumByID(itemId);
            case EItemType.EquipmentAndDebris:
                // Whole equipment is counted first, and fragments only when none is held, so the
                // result is one count or the other, never a sum.
                int equipCount = BagDataCenter.GetEquipNumById(itemId);
                if (equipCount == 0) {
                    equipCount = BagDataCenter.GetFragmentDataCountByID(itemId);
                }
                return equipCount;
            case EItemType.HeroDebris:
            case EItemType.HeroDebrisNotSingle:
                return HeroDataCenter.GetHeroDebrisCountByID(itemId);
            case EItemType.Hero:
                // A hero is always reported as one owned, without checking the hero list.
                return 1;
            case EItemType.GoodieBag:
                return BagDataCenter.GetItemNumByID(itemId);
            case EItemType.ExpItem:
                return BagDataCenter.GetItemNumByID(itemId);
            case EItemType.ornaments:
                // Same fallback as equipment: ornament chips are counted only when no whole
                // ornament is held.
                int ornamentCount = OrnamentDataCenter.GetOrnamentCount(itemId);
                if (ornamentCount == 0) {
                    ornamentCount = OrnamentDataCenter.GetOrnamentChipCount(itemId);
                }
                return ornamentCount;
            case EItemType.flag:
                return GodBeastDataCenter.GetSoulCount(itemId);
            default:
                break;
        }
        return 0;
    }

    public static void SetItemInfo(PvPshopTemplateVO shopTmp, UIIconCtrl ctrl, UILabel label){
        // Builds the icon info from the item template, then replaces ownCount with theNumber so
        // the icon shows how many the shop sells rather than how many the player has.
        CommonItemInfoBundle info = MaterialOriginPanel.GetCommonItemInfo(shopTmp.itemType, shopTmp.itemID, true);
        info.ownCount = shopTmp.theNumber;
        ctrl.SetInfoWithJudge(info);
        // The quality colour prefix is closed by the NGUI tag [-], so only the name is tinted.
        label.text = MUtils.GetItemQualityColor(info.grade) + info.myName + "[-]";
    }

    [System.ObsoleteAttribute("This funcion is deprecated, use MaterialOriginPanel.GetCommonItemInfo instead")]
    public static void GetItemInfo(EItemType itemType, int itemID, out string nameID, out int grade, out int picture, out bool isGoldPurpleHero) {
        // All outputs start empty or zero. They stay that way for unlisted types or missing
        // templates, which only log an error.
        nameID = string.Empty;
        grade = 0;
        picture = 0;
        isGoldPurpleHero = false;
        switch (itemType) {
            case EItemType.Silver:
            case EItemType.Diamond:
            case EItemType.HeroExp:
            case EItemType.PlayerExp:
            case EItemType.Strength:
            case EItemType.Energy:
            case EItemType.Honor:
            case EItemType.herosoul:
            case EItemType.vipnumber:
                // Currencies are looked up using the enum value itself as the coin template id.
                coinTemplateVO coin = coinTemplateVODataCenter.GetTemplateVO((int)itemType);
                nameID = coin.nameID;
                grade = coin.trait;//掉落显示改用trait字段
                picture = coin.piture;
                break;
            case EItemType.NormalItem:
                ItemTemplateVO itemTemplate = ItemTemplateVODataCenter.GetTemplateVO(itemID);
                if (itemTemplate == null) {
                    Debug.LogError("shop item is null");
                    break;
                }
                nameID = itemTemplate.nameID;
                grade = itemTemplate.trait;//掉落显示改用trait字段
                picture = itemTemplate.piture;
                break;
            case EItemType.EquipmentAndDebris:
                EquipTemplateVO equipTemplate = EquipTemplateVODataCenter.GetTemplateVO(itemID);
                if (equipTemplate == null) {
                    Debug.LogError("shop item is null " + itemID);
                    break;
                }
                nameID = equipTemplate.nameID;
                grade = equipTemplate.grade;
                picture = equipTemplate.piture;
                break;
            case EItemType.HeroDebris:
            case EItemType.HeroDebrisNotSingle:
                HeroFragmentTemplateVO fragmentTemplate = HeroFragmentTemplateVODataCenter.GetTemplateVO(itemID);
                if (fragmentTemplate == null) {
                    Debug.LogError("shop item is null");
                    break;
                }
                nameID = fragmentTemplate.nameID;
                picture = fragmentTemplate.piture;
                // Hero fragments set no grade. The hero template id is heroID with its last two
                // digits dropped by integer division (e.g. 12345 gives 123), and reincarnation 1
                // sets isGoldPurpleHero.
                HeroTemplateVO heroTemplate = HeroTemplateVODataCenter.GetTemplateVO(fragmentTemplate.heroID/100);
                if(heroTemplate != null){
                    isGoldPurpleHero = heroTemplate.reincarnation == 1;
                    
                }
                break;
            case EItemType.Hero:
                HeroTemplateVO heroTemp = HeroTemplateVODataCenter.GetTemplateVO(itemID);
                if (heroTemp == null) {
                    Debug.LogError("shop item is null");
                    break;
                }
                // Heroes leave grade at 0 and take their name key from nameType.
                nameID = heroTemp.nameType;
                picture = heroTemp.piture;
                break;
            case EItemType.GoodieBag:
                ItemTemplateVO goodieBagTemplate = ItemTemplateVODataCenter.GetTemplateVO(itemID);
                if (goodieBagTemplate == null) {
                    Debug.LogError("shop item is null");
                    break;
                }
                nameID = goodieBagTemplate.nameID;
                grade = goodieBagTemplate.trait;//掉落显示改用trait字段
                picture = goodieBagTemplate.piture;
                break;
            case EItemType.ExpItem:
                ItemTemplateVO skillBookTemplate = ItemTemplateVODataCenter.GetTemplateVO(itemID);
                if (skillBookTemplate == null) {
                    Debug.LogError("shop item is null");
                    break;
                }
                nameID = skillBookTemplate.nameID;
                grade = skillBookTemplate.trait;//掉落显示改用trait字段
                picture = skillBookTemplate.piture;
                break;
            case EItemType.ornaments:
                OrnamentsTemplateVO ornamentTemp = OrnamentsTemplateVODataCenter.GetTemplateVO(itemID);
                if (ornamentTemp == null) {
                    Debug.LogError("ornamentTemp item is null");
                    break;
                }
                nameID = ornamentTemp.nameID;
                grade = ornamentTemp.grade;
                picture = ornamentTemp.piture;
                break;
            case EItemType.flag:
                FlagTemplateVO flagTmpl = FlagTemplateVODataCenter.GetTemplateVO(itemID);
                if (flagTmpl == null) {
                    Debug.LogError("flagTmpl is null");
                    break;
                }
                nameID = flagTmpl.flagNameID;
                grade = flagTmpl.grade;
                picture = flagTmpl.picture;
                break;
            case EItemType.ActivityCondition:
                // Activity conditions have no template: a fixed name key is used, and itemID is
                // passed through as the picture id.
                nameID = "activityConditionDayName";
                picture = itemID;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 获取某货币的拥有数量
    /// </summary>
    public static long GetCostOwnNum(EItemType itemType, int sellId = 0) {
        // sellId is only read for NormalItem; unlisted types, and NormalItem with sellId 0, return
        // 0.
        switch (itemType) {
            case EItemType.Silver:
                return RoleDataCenter.roleInfoData.roleResBean.gold;
            case EItemType.Diamond:
                return RoleDataCenter.roleInfoData.roleResBean.diamond;
            case EItemType.HeroExp:
                // Hero and player experience are not held as owned amounts here and always read as
                // 0.
                return 0;
            case EItemType.PlayerExp:
                return 0;
            case EItemType.Strength:
                return RoleDataCenter.strengthEnergyInfo.physical;
            case EItemType.Energy:
                return RoleDataCenter.strengthEnergyInfo.energy;
            case EItemType.Honor:
                return RoleDataCenter.roleInfoData.roleResBean.exploit;
            case EItemType.MiddleHonor:
                return RoleDataCenter.roleInfoData.roleResBean.honour_M;
            case EItemType.AdvanceHonor:
                return RoleDataCenter.roleInfoData.roleResBean.honour_H;
            case EItemType.herosoul:
                return RoleDataCenter.roleInfoData.roleResBean.herosoul;
            case EItemType.vipnumber:
                return RoleDataCenter.roleInfoData.roleInfoBean.vipIntegral;
            case EItemType.Essence:
                return RoleDataCenter.roleInfoData.roleResBean.essence;
            case EItemType.ClubContribute:
                // Club contribution prefers the live club member info and falls back to the copy
                // in the role info when that is null; OwnFeats below reads the same value.
                if (ClubDataCenter.myInfo != null) {
                    return ClubDataCenter.myInfo.curContribute;
                } else {
                    return RoleDataCenter.roleInfoData.roleInfoBean.myInfo.curContribute;
                }
            case EItemType.OwnFeats:
                if (ClubDataCenter.myInfo != null) {
                    return ClubDataCenter.myInfo.curContribute;
                } else {
                    return RoleDataCenter.roleInfoData.roleInfoBean.myInfo.curContribute;
                }
            case EItemType.ClubExp:
                // Club experience has no fallback and is 0 without club info.
                if (ClubDataCenter.clubInfo != null) {
                    return ClubDataCenter.clubInfo.clubExp;
                }
                return 0;
            case EItemType.ShakeDice:
                return RoleDataCenter.roleInfoData.roleResBean.goldPetScore;
            case EItemType.CompetitionJiFen:
                return RoleDataCenter.roleInfoData.roleResBean.contestScore;
            case EItemType.RouletteScore:
                return RoleDataCenter.roleInfoData.roleResBean.turntableEssence;
            case EItemType.Mineral:
                return RoleDataCenter.roleInfoData.roleResBean.mineral;
            case EItemType.WuExploit:
                return RoleDataCenter.roleInfoData.roleResBean.wuExploit;
            case EItemType.LadderMatchMedal:
                return RoleDataCenter.roleInfoData.roleResBean.medalTotal;
            case EItemType.LadderMatchScore:
                return RoleDataCenter.roleInfoData.roleResBean.ladderscore;
            case EItemType.NormalItem:
                if (sellId != 0) {
                    return BagDataCenter.GetItemNumByID(sellId);
                }; break;
        }
        return 0;
    }

    //设置名字显示(带引号)
    public static void SetNameLabel(string nameKey, int color, UILabel label){
        // Uses the hero quality colour table, unlike SetItemInfo, which uses the item one.
        label.text = MUtils.GetHeroQualityColor(color) + StormLocalization.Get(nameKey) + "[-]";
    }

    //获取道具售价的 icon id
    public static int GetCostImageId(int sellType, int sellId = 0) {
		//背包非唯一物品
		if(sellType == (int)EItemType.NormalItem){
			// For bag items the icon is the item's own picture. If sellId has no item template,
			// the code goes on to the coin lookup keyed by sellType.
			ItemTemplateVO itemTmpl = ItemTemplateVODataCenter.GetTemplateVO(sellId);
			if(itemTmpl != null){
				return itemTmpl.piture;
			}
		}
        coinTemplateVO coin = coinTemplateVODataCenter.GetTemplateVO(sellType);
        if (coin != null) {
            return coin.piture;
        }
        // Returns 0 when neither template exists.
        return 0;
    }

    //商店道具描述提示
    public static void SetShopPromptText(ShopData shopData, UILabel label) {
        // Indexed by tmpl.shopModel: 1 unlimited, 2 limited, 3 daily, 4 weekly, with 0 empty; a
        // shopModel outside 0–4 throws wherever it is used as an index.
        string[] limitKeys = {string.Empty, 
        "SHOP_ITEM_NO_LIMIT", 
        "SHOP_ITEM_LIMIT", 
        "SHOP_ITEM_DAY_LIMIT", 
        "SHOP_ITEM_WEEK_LIMIT"};
        // Type 1: model 1 only shows the no-limit text; other models show the remaining count num,
        // or the reached-limit text at 0.
        if (shopData.tmpl.shopType == 1) {
            if (shopData.tmpl.shopModel == 1) {
                label.text = StormLocalization.Get(limitKeys[shopData.tmpl.shopModel]);
            } else if (shopData.num > 0) {
                label.text = string.Format(StormLocalization.Get(limitKeys[shopData.tmpl.shopModel]), shopData.num);
            } else {
                label.text = StormLocalization.Get("SHOP_ITEM_REACH_LIMIT");
            }
        } else if (shopData.tmpl.shopType == 12 || shopData.tmpl.shopType == 13 || shopData.tmpl.shopType == 14) {
            // Arena shops 12–14 unlock when the player's rank number is at most ranking and the
            // arena level is at least the shop type. For example, with ranking 100, rank 50 and
            // arena level 13, types 12 and 13 unlock but 14 does not.
            int arenaRank = ArenaDataCenter.arenaRank;
            if (arenaRank <= shopData.tmpl.ranking && shopData.tmpl.shopType <= ArenaDataCenter.arenaLv) {
                if (shopData.num > 0) {
                    label.text = string.Format(StormLocalization.Get(limitKeys[shopData.tmpl.shopModel]), shopData.num);
                } else {
                    label.text = StormLocalization.Get("SHOP_ITEM_REACH_LIMIT");
                }
            } else {
                label.text = string.Format(StormLocalization.Get("SHOP_ITEM_RANK_LIMIT"), shopData.tmpl.ranking);
                // A ranking of 0 means no rank requirement, so the rank message just set is
                // replaced by the normal limit text.
                if (shopData.tmpl.ranking == 0) {
                    label.text = string.Format(StormLocalization.Get(limitKeys[shopData.tmpl.shopModel]), shopData.num);
                }
            }
        } else if (shopData.tmpl.shopType == 2) {
            // Type 2 always shows the rank requirement, whatever num is.
            label.text = string.Format(StormLocalization.Get("SHOP_ITEM_RANK_LIMIT"), shopData.tmpl.ranking);
        } else if (shopData.tmpl.shopType == 8 || shopData.tmpl.shopType == 7) {
            // For club shops 7 and 8, ranking holds the required club level, which is compared
            // with the level from the live club info or else from the role info.
            int clubLevel = 0;
            if (ClubDataCenter.clubInfo != null) {
                clubLevel = ClubDataCenter.clubInfo.lv;
            } else {
                clubLevel = RoleDataCenter.roleInfoData.roleInfoBean.clubLv;
            }
            if (clubLevel >= shopData.tmpl.ranking) {
                if (shopData.num > 0) {
                    label.text = string.Format(StormLocalization.Get(limitKeys[shopData.tmpl.shopModel]), shopData.num);
                } else {
                    label.text = StormLocalization.Get("SHOP_ITEM_REACH_LIMIT");
                }
            } else {
                label.text = string.Format(StormLocalization.Get("SHOP_ITEM_CLUBLV_LIMIT"), shopData.tmpl.ranking);
            }
        } else if (shopData.tmpl.shopType == 10) {
            if (shopData.tmpl.shopModel == 1) {
                label.text = StormLocalization.Get(limitKeys[shopData.tmpl.shopModel]);
            } else if(shopData.tmpl.shopModel == 2){
                // Model 2 shows a lifetime limit taken from ShopData.GetVipLimitNum instead of
                // num.
                label.text = string.Format(StormLocalization.Get("shop_item_buyed_forever_limit"), shopData.GetVipLimitNum());
            } else if (shopData.num > 0) {
                if(shopData.tmpl.itemType == (int)EItemType.Hero || shopData.tmpl.itemType == (int)EItemType.herosoul){
                    // On a hero or hero-soul item, a nonzero ranking names a hero that
                    // IsHeroOwned_Reincarnation must report as owned before the limit text
                    // appears; otherwise a coloured hint is shown instead.
                    if(shopData.tmpl.ranking != 0){
                        if(HeroDataCenter.IsHeroOwned_Reincarnation(shopData.tmpl.ranking)){
                            label.text = string.Format(StormLocalization.Get(limitKeys[shopData.tmpl.shopModel]), shopData.num);
                        }else{
                            label.text = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor((int)HeroColorType.Wonder), StormLocalization.Get("SHOP_ITEM_OWNHERO_CAN_EXCHANGE")); 
                        }
                    }else{
                        label.text = string.Format(StormLocalization.Get(limitKeys[shopData.tmpl.shopModel]), shopData.num);
                    }
                }else{
                    label.text = string.Format(StormLocalization.Get(limitKeys[shopData.tmpl.shopModel]), shopData.num);
                }
            } else {
                // In type 10, any model other than 1 or 2 with nothing left shows the same refresh
                // text, daily or weekly alike.
                label.text = StormLocalization.Get("SHOP_ITEM_REFRESH_LIMIT");
            }
        } else if (shopData.tmpl.shopType == 3
            || shopData.tmpl.shopType == 6
            || shopData.tmpl.shopType == 9
            || shopData.tmpl.shopType == 11
            || shopData.tmpl.shopType == 15
            || shopData.tmpl.shopType == 16
            || shopData.tmpl.shopType == 17
            || shopData.tmpl.shopType == 18) {
            if (shopData.tmpl.shopModel == 1) {
                label.text = StormLocalization.Get(limitKeys[shopData.tmpl.shopModel]);
            } else if(shopData.tmpl.shopModel == 2){
                label.text = string.Format(StormLocalization.Get("shop_item_buyed_forever_limit"), shopData.GetVipLimitNum());
            } else if (shopData.num > 0) {
                label.text = string.Format(StormLocalization.Get(limitKeys[shopData.tmpl.shopModel]), shopData.num);
            } else if (shopData.tmpl.shopModel == 3) {
                label.text = StormLocalization.Get("SHOP_ITEM_REFRESH_LIMIT");
            } else if (shopData.tmpl.shopModel == 4) {
                label.text = StormLocalization.Get("SHOP_ITEM_REFRESH_LIMIT_WEEK");
            }
        }

        // Runs after every branch, so an unmet VIP level replaces whatever text was set; shop
        // types not handled above only ever get text here.
        int vipLevel = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        if (vipLevel < shopData.tmpl.vip) {
            label.text = string.Format(StormLocalization.Get("VIP_get_buy"), shopData.tmpl.vip);
        }
    }
}
