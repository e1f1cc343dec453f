/*
 * Shows where an item can be obtained and turns any item type and id into a display bundle holding
 * icon, name, grade, description and owned count. MaterialOriginPanel fills that bundle through
 * GetCommonItemInfo, then hands up to six obtain-table entries to its list items. UseHornPanel
 * uses the same method to count the horn items a send consumes. UIUseHornItem routes each chat
 * record to a "mine" or "other" UIUseHornListItem, which picks a text, donation, team-invite or
 * red-packet layout. GetCommonItemInfo returns one static bundle for every caller, so each call
 * overwrites what earlier callers hold.
 */
using System;

using UnityEngine;

public class MaterialOriginPanel : UIPanelCtrlBase
{
    public UIIconCtrl materialIcon;
    public UILabel materialDesc;
    public GameObject ownCountObj;
    public UILabel materialOwnedCount;
    public UIGrid grid;
    public UIScrollView scrollView;

    /// <summary>
    /// Items that show the obtain entries. SetData fills and shows as many of them as there are
    /// entries, at most six, and hides the rest. _OnClose calls every item, so no slot may be null.
    /// </summary>
    public MaterialOriginListItem[] originItemCtrlArray = new MaterialOriginListItem[] { };

    // 物品
    private int mItemId;
    private int mItemType;
    private bool showItemCount; // 是否显示物品数量

    /// <summary>
    ///物品数据封装集
    /// </summary>
    private static CommonItemInfoBundle workBundle = new CommonItemInfoBundle();

    protected override void _OnOpen(params object[] obj)
    {
        // Fields are reset before the argument check. A call with fewer than two arguments
        // therefore leaves id and type at 0 and returns before SetData runs.
        mItemId = 0;
        mItemType = 0;
        showItemCount = false;

        if (obj.Length < 2)
        {
            Debug.LogError("The params should be in this way: itemId, itemType, whetherShowCount(Optional)");
            return;
        }

        // The arguments are unboxed by cast. The first two must be boxed ints and the optional
        // third a boxed bool, or the cast throws InvalidCastException.
        mItemId = (int)obj[0];
        mItemType = (int)obj[1];

        if (obj.Length > 2)
            showItemCount = (bool)obj[2];

        // The owned-count object stays hidden unless the caller passed true as the third argument.
        ownCountObj.SetActive(showItemCount);
        SetData(mItemId, mItemType);
    }

    protected override void _OnClose()
    {
        for (int i = 0; i < originItemCtrlArray.Length; i++)
        {
            // Each origin item gets OnPanelClosed before this panel finishes closing.
            originItemCtrlArray[i].OnPanelClosed();
        }

        // If the recruit result panel is open, it is closed along with this one. When TryGetPanel
        // yields null, nothing more happens.
        UIPanelCtrlBase ctrl = UIPanelManagerLocal.instance.TryGetPanel("City/RecruitResultUIpanel");
        if (ctrl != null)
        {
            ctrl.CloseClick();
        }
    }

    protected override void _OnPause()
    {
        base._OnPause();
    }

    protected override void _OnResume()
    {
        base._OnResume();
        // Re-runs SetData with the id and type stored by _OnOpen, so the owned count and origin
        // list are rebuilt from current data on resume.
        SetData(mItemId, mItemType);
    }

    // 设置数据
    public void SetData(int itemId, int itemType)
    {
        // Fills the header from the shared bundle, then builds the origin entries from the obtain
        // table and lays out the list items. Adding the quality colour prefix and the NGUI "[-]"
        // closing tag changes myName on the static bundle. The name stays changed until the next
        // GetCommonItemInfo call overwrites it.
        CommonItemInfoBundle commonItemInfo = GetCommonItemInfo(itemType, itemId, true);
        commonItemInfo.myName = MUtils.GetHeroQualityColor(commonItemInfo.grade) + commonItemInfo.myName + "[-]";
        materialIcon.SetInfoWithJudge(commonItemInfo, true);
        materialDesc.text = commonItemInfo.desc;
        materialOwnedCount.text = commonItemInfo.ownCount.ToString();

        // 获取的数据的类型为itemtype*100+itemid
        int typeIdR = itemId;
        // The obtain-table key for the two hero-debris types is the raw id. Every other type uses
        // itemId * 100 + itemType, so id 1234 of type 5 becomes 123405.
        if (itemType != (int)EItemType.HeroDebris && itemType != (int)EItemType.HeroDebrisNotSingle)
        {
            typeIdR = itemId * 100 + itemType;
        }

        // 魂魄的typeId只是物品的id,所以没有*100
        if (itemType == 35)
        {
            // Type 35 overrides the previous step and goes back to the raw id, even though that id
            // was multiplied above.
            typeIdR = itemId;
        }

        // Six entries match the six goTo, argument, obtainType and picture column groups of the
        // obtain template. They start at default values and keep them when the name check or the
        // template lookup fails. All six are still passed to the list items in that case.
        OriginData[] originDataArray = new OriginData[6];
        // 暂时作为判断占位符
        if (!commonItemInfo.myName.Contains("???"))
        {
            // The template is keyed by typeIdR. When it is null, the error below logs both the key
            // and the item type, and the items receive default entries.
            obtainTemplateVO tempObtainTemplate = obtainTemplateVODataCenter.GetTemplateVO(typeIdR);
            if (tempObtainTemplate != null)
            {
                // Entry n takes goToN, goToNArgument, obtainTypeN and pictureN, for n from 1 to 6,
                // in array order 0 to 5.
                originDataArray[0].goTo = tempObtainTemplate.goTo1;
                originDataArray[0].goToArgument = tempObtainTemplate.goTo1Argument;
                originDataArray[0].originA = tempObtainTemplate.obtainType1;
                originDataArray[0].iconId = tempObtainTemplate.picture1;

                originDataArray[1].goTo = tempObtainTemplate.goTo2;
                originDataArray[1].goToArgument = tempObtainTemplate.goTo2Argument;
                originDataArray[1].originA = tempObtainTemplate.obtainType2;
                originDataArray[1].iconId = tempObtainTemplate.picture2;

                originDataArray[2].goTo = tempObtainTemplate.goTo3;
                originDataArray[2].goToArgument = tempObtainTemplate.goTo3Argument;
                originDataArray[2].originA = tempObtainTemplate.obtainType3;
                originDataArray[2].iconId = tempObtainTemplate.picture3;

                originDataArray[3].goTo = tempObtainTemplate.goTo4;
                originDataArray[3].goToArgument = tempObtainTemplate.goTo4Argument;
                originDataArray[3].originA = tempObtainTemplate.obtainType4;
                originDataArray[3].iconId = tempObtainTemplate.picture4;

                originDataArray[4].goTo = tempObtainTemplate.goTo5;
                originDataArray[4].goToArgument = tempObtainTemplate.goTo5Argument;
                originDataArray[4].originA = tempObtainTemplate.obtainType5;
                originDataArray[4].iconId = tempObtainTemplate.picture5;

                originDataArray[5].goTo = tempObtainTemplate.goTo6;
                originDataArray[5].goToArgument = tempObtainTemplate.goTo6Argument;
                originDataArray[5].originA = tempObtainTemplate.obtainType6;
                originDataArray[5].iconId = tempObtainTemplate.picture6;
            }
            else
            {
                Debug.LogError(string.Format("产出表错误 产出Id = {0}+物品类型{1}", typeIdR, itemType));
            }
        }
        int i = 0;
        // The first loop shows and fills min(item count, 6) items. The second loop continues from
        // the same index and hides any extra items. With eight items, six are shown and two
        // hidden; with four items, only entries 0 to 3 are used.
        for (; i < originItemCtrlArray.Length && i < originDataArray.Length; i++)
        {
            originItemCtrlArray[i].gameObject.SetActive(true);
            originItemCtrlArray[i].SetData(originDataArray[i]);
        }
        for (; i < originItemCtrlArray.Length; i++)
        {
            originItemCtrlArray[i].gameObject.SetActive(false);
        }
        // Reposition lays out the items that were just shown or hidden. ResetPosition then moves
        // the scroll view back to the start of that new layout.
        grid.Reposition();
        scrollView.ResetPosition();
    }

    // 公共获取物品信息
    public static CommonItemInfoBundle GetCommonItemInfo(int itemType, int itemId = 0, bool getOwnCount = true)
    {
        #region 清理数据
        // Resets the id, type, gold edge, level icon, owned count, star (to -1) and camp, then
        // fills the bundle from the template source chosen by item type. iconID, myName, grade,
        // desc and nameID are not reset. When a lookup returns null, or the type reaches the
        // default branch, those fields keep what the previous call wrote. ownCount stays 0
        // whenever getOwnCount is false.
        workBundle.itemID = itemId;
        workBundle.itemType = itemType;
        workBundle.isGoldEdge = false;
        workBundle.heroLevelIconID = 0;
        workBundle.ownCount = 0;
        workBundle.textStar = -1;
        workBundle.campType = 0;
        #endregion

        switch ((EItemType)workBundle.itemType)
        {
            case EItemType.Silver:
            case EItemType.Diamond:
            case EItemType.HeroExp:
            case EItemType.PlayerExp:
            case EItemType.Strength:
            case EItemType.Energy:
            case EItemType.Honor:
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
            case EItemType.MysteryLandStrength:
                {
                    // For the currency-like group, the coin template is keyed by the item type,
                    // not by the id. itemId matters here only for HeroExp's bag count.
                    coinTemplateVO coinTemplateVo = StaticDataCenter.GetCoinTemplate(itemType);
                    if (coinTemplateVo == null)
                    {
                        return workBundle;
                    }
                    #region 封装数据
                    workBundle.iconID = coinTemplateVo.piture;
                    workBundle.myName = StormLocalization.Get(coinTemplateVo.nameID);
                    workBundle.grade = coinTemplateVo.trait;
                    workBundle.desc = StormLocalization.Get(coinTemplateVo.typeID);
                    if (getOwnCount)
                    {
                        switch ((EItemType)workBundle.itemType)
                        {
                            // PlayerExp has no count source and keeps the reset value 0.
                            case EItemType.PlayerExp:
                                break;
                            case EItemType.Silver:
                                workBundle.ownCount = RoleDataCenter.roleInfoData.roleResBean.gold;
                                break;
                            case EItemType.Diamond:
                                workBundle.ownCount = RoleDataCenter.roleInfoData.roleResBean.diamond;
                                break;
                            case EItemType.HeroExp:
                                workBundle.ownCount = BagDataCenter.GetItemNumByID(itemId);
                                break;
                            case EItemType.Strength:
                                workBundle.ownCount = RoleDataCenter.strengthEnergyInfo.physical;
                                break;
                            case EItemType.Energy:
                                workBundle.ownCount = RoleDataCenter.strengthEnergyInfo.energy;
                                break;
                            case EItemType.Honor:
                                workBundle.ownCount = RoleDataCenter.roleInfoData.roleResBean.exploit;
                                break;
                            case EItemType.vipnumber:
                                workBundle.ownCount = RoleDataCenter.roleInfoData.roleInfoBean.vipIntegral;
                                break;
                            case EItemType.Essence:
                                workBundle.ownCount = RoleDataCenter.roleInfoData.roleResBean.essence;
                                break;
                            case EItemType.ShakeDice:
                                workBundle.ownCount = RoleDataCenter.roleInfoData.roleResBean.goldPetScore;
                                break;
                            case EItemType.ClubContribute:
                                // Club-based counts are read only when the club data exists;
                                // otherwise ownCount stays 0.
                                if (ClubDataCenter.myInfo != null)
                                {
                                    workBundle.ownCount = ClubDataCenter.myInfo.curContribute;
                                }
                                break;
                            case EItemType.OwnFeats:
                                if (ClubDataCenter.myInfo != null)
                                {
                                    workBundle.ownCount = ClubDataCenter.myInfo.curContribute;
                                }
                                break;
                            case EItemType.ClubExp:
                                if (ClubDataCenter.clubInfo != null)
                                {
                                    workBundle.ownCount = ClubDataCenter.clubInfo.clubExp;
                                }
                                break;
                            case EItemType.CompetitionJiFen:
                                workBundle.ownCount = RoleDataCenter.roleInfoData.roleResBean.contestScore;
                                break;
                            case EItemType.RouletteScore:
                                workBundle.ownCount = RoleDataCenter.roleInfoData.roleResBean.turntableEssence;
                                break;
                            case EItemType.Mineral:
                                workBundle.ownCount = RoleDataCenter.roleInfoData.roleResBean.mineral;
                                break;
                            case EItemType.WuExploit:
                                workBundle.ownCount = RoleDataCenter.roleInfoData.roleResBean.wuExploit;
                                break;
                            case EItemType.LadderMatchScore:
                                workBundle.ownCount = RoleDataCenter.roleInfoData.roleResBean.ladderscore;
                                break;
                            case EItemType.LadderMatchMedal:
                                workBundle.ownCount = RoleDataCenter.roleInfoData.roleResBean.medalTotal;
                                break;
                            case EItemType.MysteryLandStrength:
                                workBundle.ownCount = RoleDataCenter.roleInfoData.roleResBean.treasure;
                                break;
                        }
                    }

                    #endregion
                }
                break;

            case EItemType.NormalItem:
            case EItemType.ExpItem:
            case EItemType.HeroGiftBag:
            case EItemType.InstanceMaterial:
                {

                    // Bag items look up their template by id. Only an isGold value of exactly 1
                    // gives a gold edge.
                    ItemTemplateVO itemTemplateVo = StaticDataCenter.GetItemTemplateVO(itemId);
                    if (itemTemplateVo == null)
                    {
                        return workBundle;
                    }
                    #region 封装数据
                    workBundle.heroLevelIconID = itemTemplateVo.uppicture;
                    workBundle.iconID = itemTemplateVo.piture;
                    workBundle.myName = StormLocalization.Get(itemTemplateVo.nameID);
                    workBundle.grade = itemTemplateVo.trait;
                    workBundle.desc = StormLocalization.Get(itemTemplateVo.displayID);
                    if (getOwnCount)
                    {
                        workBundle.ownCount = BagDataCenter.GetItemNumByID(itemId);
                    }
                    workBundle.nameID = itemTemplateVo.nameID;
                    workBundle.isGoldEdge = itemTemplateVo.isGold == 1 ? true : false;
                    #endregion
                }
                break;
            case EItemType.EquipmentAndDebris:

                {
                    EquipTemplateVO templateVo = StaticDataCenter.GetEquipTemplateVO(itemId);
                    if (templateVo == null)
                    {
                        return workBundle;
                    }

                    #region 封装数据
                    workBundle.iconID = templateVo.piture;
                    workBundle.myName = StormLocalization.Get(templateVo.nameID);
                    workBundle.grade = templateVo.grade;
                    workBundle.desc = StormLocalization.Get(templateVo.typeID);

                    // The count is computed even when getOwnCount is false, but it is stored only
                    // when true. If no whole equipment is owned, the fragment count is used
                    // instead: 0 pieces and 3 fragments gives 3, while 1 piece and 3 fragments
                    // gives 1.
                    int ownedCount = BagDataCenter.GetEquipNumById(itemId);
                    if (ownedCount == 0)
                    {
                        ownedCount = BagDataCenter.GetFragmentDataCountByID(itemId); //这里是客户端没有整理(这样服务端要个魂魄的总数太麻烦.- -)
                    }

                    if (getOwnCount)
                    {
                        workBundle.ownCount = ownedCount;
                    }
                    workBundle.nameID = templateVo.nameID;
                    workBundle.isGoldEdge = templateVo.isGold == 1 ? true : false;
                    workBundle.textStar = templateVo.star;
                    #endregion
                }

                break;
            case EItemType.HeroDebris:
            case EItemType.HeroDebrisNotSingle:
                {
                    // Hero fragments get the fixed grade 8, take star and camp from the template,
                    // and read their count from hero data rather than the bag.
                    HeroFragmentTemplateVO templateVo = StaticDataCenter.GetHeroFragmentTemplate(itemId);
                    if (templateVo == null)
                    {
                        return workBundle;
                    }
                    #region 封装数据
                    workBundle.iconID = templateVo.piture;
                    workBundle.myName = StormLocalization.Get(templateVo.nameID);

                    workBundle.grade = 8;
                    workBundle.desc = StormLocalization.Get(templateVo.typeID);
                    if (getOwnCount)
                    {
                        workBundle.ownCount = HeroDataCenter.GetHeroDebrisCountByID(itemId);
                    }
                    workBundle.nameID = templateVo.nameID;
                    workBundle.textStar = templateVo.star;
                    workBundle.campType = templateVo.campType;
                    #endregion
                }

                break;
            case EItemType.Hero:
                {
                    HeroTemplateVO templateVo = StaticDataCenter.GetHeroTemplate(itemId);
                    if (templateVo == null)
                    {
                        return workBundle;
                    }

                    #region 封装数据
                    workBundle.iconID = templateVo.piture;
                    workBundle.myName = StormLocalization.Get(templateVo.nameType);
                    workBundle.grade = 8;
                    workBundle.desc = StormLocalization.Get(templateVo.typeID);
                    if (getOwnCount)
                    {
                        // A hero counts as 1 when owned and 0 otherwise.
                        workBundle.ownCount = HeroDataCenter.IsHeroOwned_Reincarnation(itemId) ? 1 : 0;
                    }
                    workBundle.nameID = templateVo.nameType;
                    workBundle.textStar = templateVo.star;
                    workBundle.campType = templateVo.campType;
                    #endregion
                }

                break;
            case EItemType.GoodieBag:
                {
                    // Goodie bags read their template from ItemTemplateVODataCenter rather than
                    // StaticDataCenter, but count from the bag like the NormalItem group.
                    ItemTemplateVO itemVo = ItemTemplateVODataCenter.GetTemplateVO(itemId);
                    if (itemVo == null)
                    {
                        return workBundle;
                    }
                    #region 封装数据
                    workBundle.iconID = itemVo.piture;
                    workBundle.myName = StormLocalization.Get(itemVo.nameID);
                    workBundle.grade = itemVo.trait;
                    workBundle.desc = StormLocalization.Get(itemVo.displayID);
                    if (getOwnCount)
                    {
                        workBundle.ownCount = BagDataCenter.GetItemNumByID(itemId);
                    }
                    workBundle.nameID = itemVo.nameID;
                    #endregion
                }

                break;
            case EItemType.ornaments:
                {
                    OrnamentsTemplateVO templateVo = OrnamentsTemplateVODataCenter.GetTemplateVO(itemId);
                    if (templateVo == null)
                    {
                        return workBundle;
                    }
                    #region 封装数据
                    workBundle.iconID = templateVo.piture;
                    workBundle.myName = StormLocalization.Get(templateVo.nameID);
                    workBundle.grade = templateVo.grade;
                    workBundle.desc = StormLocalization.Get(templateVo.ornamentsTypeID);

                    // Uses the same fallback as equipment. The ornament count is taken first, and
                    // the chip count is used when that is zero.
                    int ownedCount = OrnamentDataCenter.GetOrnamentCount(itemId);
                    if (ownedCount == 0)
                    {
                        ownedCount = OrnamentDataCenter.GetOrnamentChipCount(itemId);//这里是客户端没有整理(这样服务端要个饰品魂魄的总数太麻烦.- -)
                    }

                    if (getOwnCount)
                    {
                        workBundle.ownCount = ownedCount;
                    }
                    workBundle.nameID = templateVo.nameID;
                    workBundle.isGoldEdge = templateVo.isGold == 1 ? true : false;
                    #endregion
                }
                break;
            case EItemType.herosoul:
                {
                    // herosoul reads a coin template by type like the currency group, but it is
                    // handled apart from that group and counts from the herosoul field.
                    coinTemplateVO coinTemplateVo = StaticDataCenter.GetCoinTemplate(itemType);
                    if (coinTemplateVo == null)
                    {
                        return workBundle;
                    }
                    #region 封装数据
                    workBundle.iconID = coinTemplateVo.piture;
                    workBundle.myName = StormLocalization.Get(coinTemplateVo.nameID);
                    workBundle.grade = coinTemplateVo.trait;
                    workBundle.desc = StormLocalization.Get(coinTemplateVo.typeID);
                    if (getOwnCount)
                    {
                        workBundle.ownCount = RoleDataCenter.roleInfoData.roleResBean.herosoul;
                    }
                    workBundle.nameID = coinTemplateVo.nameID;
                    #endregion
                }

                break;
            case EItemType.flag:
                {
                    // Flags put the flag level into textStar and read their count from the
                    // god-beast soul count.
                    FlagTemplateVO templateVo = FlagTemplateVODataCenter.GetTemplateVO(itemId);
                    if (templateVo == null)
                    {
                        return workBundle;
                    }
                    #region 封装数据
                    workBundle.iconID = templateVo.picture;
                    workBundle.myName = StormLocalization.Get(templateVo.flagNameID);
                    workBundle.grade = templateVo.grade;
                    workBundle.desc = StormLocalization.Get(templateVo.flagInfoID); //flagInfoID对应的id文字为某某信息,名字使用flagNameID
                    if (getOwnCount)
                    {
                        workBundle.ownCount = GodBeastDataCenter.GetSoulCount(itemId);
                    }
                    workBundle.nameID = templateVo.flagNameID;
                    workBundle.textStar = templateVo.flagLv;
                    #endregion
                }

                break;
            case EItemType.ActivityCondition:
                {
                    #region 封装数据
                    // No template is read here. myName gets the fixed string shown, without
                    // localisation, and the item id is used directly as the icon id. grade and
                    // desc keep earlier values.
                    workBundle.myName = "activityConditionDayName";
                    workBundle.iconID = itemId;
                    #endregion
                }
                break;
            case EItemType.Artifact:
                {
                    ArtifactTemplateVO templateVo = ArtifactTemplateVODataCenter.GetTemplateVO(itemId);
                    if (templateVo == null)
                    {
                        return workBundle;
                    }

                    #region 封装数据
                    workBundle.iconID = templateVo.Icon;
                    workBundle.myName = StormLocalization.Get(templateVo.artifactName);
                    workBundle.grade = templateVo.basicgrade;
                    workBundle.desc = StormLocalization.Get(templateVo.artifactDes);
                    // Artifacts set no gold edge or star, so those keep the reset values false and
                    // -1.
                    int ownedCount = ArtifactDataCenter.GetArtifactCountByID(itemId);
                    if (getOwnCount)
                    {
                        workBundle.ownCount = ownedCount;
                    }
                    workBundle.nameID = templateVo.artifactName;
                    #endregion
                }
                break;
            default:
                // Unknown types only log a warning. The bundle is returned with its reset fields
                // and whatever else it held before.
                Debug.LogWarning("unkown item : type = " + itemType + " id = " + itemId);
                break;
        }
        return workBundle;
    }

    //物品判断 积分等需要特殊处理
    public static bool IsCurrency(int itemType)
    {
        // Returns true for nineteen types: the currency-like group of GetCommonItemInfo minus
        // MiddleHonor, AdvanceHonor and MysteryLandStrength. Those three take the coin path there
        // but are false here, as is herosoul.
        switch ((EItemType)itemType)
        {
            case EItemType.Essence:
            case EItemType.ClubContribute:
            case EItemType.OwnFeats:
            case EItemType.ClubExp:
            case EItemType.ShakeDice:
            case EItemType.CompetitionJiFen:
            case EItemType.RouletteScore:
            case EItemType.Mineral:
            case EItemType.WuExploit:
            case EItemType.LadderMatchMedal:
            case EItemType.LadderMatchScore:

            case EItemType.Silver:
            case EItemType.Diamond:
            case EItemType.HeroExp:
            case EItemType.PlayerExp:
            case EItemType.Strength:
            case EItemType.Energy:
            case EItemType.Honor:
            case EItemType.vipnumber:
                return true;

            default:
                return false;
        }
    }

    // 点击据此产出或者点击获得
    public void OnClick()
    {
        CloseClick();
    }
}

/// <summary>
/// 下一个功能开订面板
/// </summary>
public class NextNewFunctionPanel : UIPanelCtrlBase
{
    public UIImageCtrl functionIcon;
    public UILabel functionName;
    public UILabel funcionDesc;

    protected override void _OnOpen(params object[] obj)
    {
        // This returns null when no entry matches the role level, and the fields are then left
        // unset.
        NewFunctionTemplateVO newfunctionTemplate = GetNextNewFunciton();
        if (newfunctionTemplate == null)
        {
            return;
        }
        functionIcon.SetImage(newfunctionTemplate.picture);
        functionName.text = StormLocalization.Get(newfunctionTemplate.functionNameLang);
        funcionDesc.text = StormLocalization.Get(newfunctionTemplate.prompt);
    }

    /// <summary>
    /// OnGoToBtn Click
    /// </summary>
    public void OnGoToBtnClicked()
    {
        // Opens the level panel before closing this one.
        UIPanelManagerLocal.instance.OpenPanel("City/UIFbLevelPanel");
        CloseClick();
    }

    /// <summary>
    /// Walks the template array in order and returns the first entry whose window promptLv &lt;=
    /// level &lt; promptCloseLv holds. At level 20, an entry spanning 15 to 25 matches; at level 25
    /// it does not. With overlapping windows, the earlier entry in the array wins.
    /// </summary>
    public static NewFunctionTemplateVO GetNextNewFunciton()
    {
        int mRoleLevel = RoleDataCenter.roleInfoData.roleInfoBean.lv;
        foreach (NewFunctionTemplateVO item in NewFunctionTemplateVODataCenter.instance.array)
        {
            if (item.promptLv <= mRoleLevel && mRoleLevel < item.promptCloseLv)
            {
                return item;
            }
        }
        return null;
    }
}

/// <summary>
/// Shows one of two widgets at a time through alpha alone and never touches their active state.
/// Start and StartRevert show foldWidget and hide revertWidget; StartFold does the opposite.
/// </summary>
public class UIFoldBtnCtrl : MonoBehaviour
{
    public UIWidget revertWidget;
    public UIWidget foldWidget;

    void Start()
    {
        revertWidget.alpha = 0;
        foldWidget.alpha = 1;
    }

    //展开  
    public void StartFold()
    {
        revertWidget.alpha = 1;
        foldWidget.alpha = 0;
    }

    //折叠  
    public void StartRevert()
    {
        revertWidget.alpha = 0;
        foldWidget.alpha = 1;
    }
}

/// <summary>
/// 使用小号列表Item
/// </summary>
public class UIUseHornItem : UISuperGridItemCtrl
{  
    public UIUseHornListItem other;
    public UIUseHornListItem mine;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        // A record that is not a WorldOut returns early and leaves both children as they were.
        WorldOut worldOut = data.mDataBase as WorldOut;
        if (worldOut == null)
        {
            return;
        }

        // A record is the player's own when its uid equals the local role key. Exactly one of the
        // two children ends up active.
        if (worldOut.uid == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
        {
            other.gameObject.SetActive(false);
            mine.gameObject.SetActive(true);
            mine.SetInfo(worldOut);
        }
        else
        {
            other.gameObject.SetActive(true);
            mine.gameObject.SetActive(false);
            other.SetInfo(worldOut);
        }
    }
}

/// <summary>
/// 使用小号面板
///  listItem
/// </summary>
public class UIUseHornListItem : MonoBehaviour
{
    public UIImageCtrl headImage;
    public UILabel nameLabel;
    public UIVIPCtrl vipCtrl;
    public UILabel contentLabel;
    public UILabel clubFalgLabel;
    public UILabel clubDonationGoto;
    public UILabel lblTeamJoinIn;
    public UILabel lvLbl;
    public GameObject objRedPacket;
    public UIBlueDiamondCtrl bluediamondCtrl;

    /// <summary>
    /// The record and the team template id are kept for the click handlers below.
    /// </summary>
    private WorldOut worldOut;

    private int transcriptId;

    /// <summary>
    /// Data
    /// </summary>
    /// <param name="data"></param>
    public void SetInfo(WorldOut data)
    {
        // The record is stored and transcriptId cleared before the null check. A null record
        // therefore also disables team joining.
        worldOut = data;
        transcriptId = 0;
        if (worldOut == null)
        {
            return;
        }
        headImage.SetImage(worldOut.image);
        nameLabel.text = worldOut.name;
        if (null != vipCtrl)
        {
            vipCtrl.SetVIP(worldOut.vip);
        }

        // 社团消息  
        clubFalgLabel.gameObject.SetActive(worldOut.msgtype == (byte)EmTalkMsgType.Club);
        // The club tag text is always set; only its visibility depends on the message type.
        clubFalgLabel.text = "【" + StormLocalization.Get("Id_Title_Community") + "】";
        // 显示红色转跳  有分享标识 并且不是 聊天  
        clubDonationGoto.gameObject.SetActive(worldOut.msgtype == (byte)EmTalkMsgType.Club && worldOut.giftKey != 0 && string.IsNullOrEmpty(worldOut.content));
        // 设置转跳文本  
        clubDonationGoto.text = string.Format("[u]{0}[/u]", StormLocalization.Get("Id_General_Goto"));

        //组队跳转链接
        lblTeamJoinIn.gameObject.SetActive(false);
        // The join link starts hidden and is shown again only by the team branch below.
        lblTeamJoinIn.text = string.Format("[u]{0}[/u]", StormLocalization.Get("TeamFightingTeamPanel_JoinIn"));

        bluediamondCtrl.SetBlueVipInfo(worldOut.showBuleVipLevel, worldOut.showBuleVipState, worldOut.showYellowVipLevel, worldOut.showYellowVipState);

        // For the player's own messages, the level shows the local role's current level rather
        // than the level stored in the record.
        if (worldOut.uid == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
        {
            lvLbl.text = RoleDataCenter.roleInfoData.roleInfoBean.lv.ToString();
        }
        else
        {
            lvLbl.text = data.lv.ToString(); ;
        }
        
        // Branches in order: no gift key gives plain text; a club message with empty content gives
        // donation text; a team message, or a club message with content, gives a team invite.
        // Every other case shows the red packet. A club message with a gift key always takes
        // branch two or three, so the red packet appears only for other message types carrying a
        // gift key.
        if (worldOut.giftKey == 0)
        {
            contentLabel.gameObject.SetActive(true);
            objRedPacket.gameObject.SetActive(false);
            contentLabel.text = worldOut.content;
        }
        else if (worldOut.msgtype == (byte)EmTalkMsgType.Club && string.IsNullOrEmpty(worldOut.content))
        {
            // 社团神兽捐赠分享点面板  
            contentLabel.gameObject.SetActive(true);
            objRedPacket.gameObject.SetActive(false);
            // 社团捐赠
            HeroTemplateVO heroTemplate = StaticDataCenter.GetHeroTemplate((int)worldOut.giftKey / 100);
            // The hero id comes from giftKey / 100, which drops the last two digits: 12345 gives
            // 123.
            if (heroTemplate == null)
            {
                Debug.LogError("this id is not in heroFragmentVO");
                return;
            }
            contentLabel.text = string.Format(StormLocalization.Get("Club_MessageOut_Donation"), StormLocalization.Get(heroTemplate.nameType));
        }
        //我要组队跳转
        else if (worldOut.msgtype == (byte)EmTalkMsgType.Team || (worldOut.msgtype == (byte)EmTalkMsgType.Club && !string.IsNullOrEmpty(worldOut.content)))
        {
            //组队轻聊信息
            int.TryParse(worldOut.content, out transcriptId);
            // Non-numeric content leaves transcriptId at 0. OnTeamFightingJoin then does nothing,
            // because it requires a positive id.
            contentLabel.gameObject.SetActive(true);
            objRedPacket.gameObject.SetActive(false);
            //自己发送的消息不显示跳转
            lblTeamJoinIn.gameObject.SetActive(!(worldOut.uid == RoleDataCenter.roleInfoData.roleInfoBean.roleKey));
            TeamFightingTemplateVO teamTemplate = TeamFightingTemplateVODataCenter.GetTemplateVO(transcriptId);
            string teamBattleName = string.Empty;
            // With no matching template, the invite text is formatted with an empty battle name.
            if (teamTemplate != null)
            {
                teamBattleName = string.Format("{0}-{1}", StormLocalization.Get(teamTemplate.teamNameId1), StormLocalization.Get(teamTemplate.teamNameId2));
            }
            contentLabel.text = string.Format(StormLocalization.Get("TeamFightingTeamPanel_JoinInFromChat"), teamBattleName) + "               ";
        }
        else
        {
            contentLabel.gameObject.SetActive(false);
            objRedPacket.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 点击领取红包。
    /// </summary>
    public void OnRedPacketClicked()
    {
        // Stores this record as the packet currently being picked, then sends its gift key through
        // the charge-fee message.
        SystemDataCenter.curPickingRedInfo = worldOut;
        
        ChargefeeCGMessage.CG_Show_ChargeFee(SystemDataCenter.curPickingRedInfo.giftKey);
    }

    /// <summary>
    /// 社团捐赠领取
    /// </summary>
    public void OnClubDonationBtnClick()
    {
        // Does nothing unless the role has a club id above 0. If donation is open and the player
        // is already in the club, the donation panel opens directly. Otherwise the panel is
        // registered to open after the scene change and the club id is requested. If donation is
        // closed, the click tip from club function template 11 is shown when that row exists.
        if (RoleDataCenter.roleInfoData.roleInfoBean.clubId > 0)
        {
            if (ClubDataCenter.IsClubFunctionOpened((int)EmClubFunctionID.Donation))
            {
                if (Main.IsInClub())
                {
                    UIPanelManagerLocal.instance.OpenPanel("Club/ClubDonationPanel");
                }
                else
                {
                    Main.SetChangeScenePanel("Club/ClubDonationPanel");
                    ClubCGMessage.CG_Get_Club_Id();
                }
            }
            else
            {
                ClubFunctionTemplateVO templateVo = ClubFunctionTemplateVODataCenter.GetTemplateVO(11);
                if (templateVo != null)
                    UIPopTipsManager.PopText(StormLocalization.Get(templateVo.clickTips));
            }
        }
    }

    /// <summary>
    /// 组队点击跳转
    /// </summary>
    public void OnTeamFightingJoin()
    {
        // Requires a positive transcriptId, which only the team branch of SetInfo sets. The id is
        // stored as the quick-join target before the level check, so it stays stored when the join
        // is refused. A join is allowed when openLevel + 1 >= battleOrder: with openLevel 3,
        // battleOrder 4 passes and 5 is refused. The request sends the record's msgtype and
        // giftKey, not the parsed id.
        if (transcriptId > 0 && worldOut != null)
        {            
            TeamFightingDataCenter.quickJoinTeamVOId = transcriptId;
            TeamFightingTemplateVO team = TeamFightingTemplateVODataCenter.GetTemplateVO(transcriptId);
            if (team != null)
            {
                int openLevel = TeamFightingDataCenter.GetOpenNewLevelByType(team.teamType);
                //检测等级是否满足
                if (openLevel + 1 < team.battleOrder)
                {
                    UIPopTipsManager.PopText(StormLocalization.Get("TeamFightingTeamPanel_JoinButMyNotOpen"));
                }
                else
                {
                    TeamServerCGMessage.CG_Quick_Join_Team(worldOut.msgtype, worldOut.giftKey);
                }
            }
        }
    }
}

/// <summary>
/// 使用小号面板
/// </summary>
public class UseHornPanel : UIPanelCtrlBase
{
    //输入框 (发送内容)
    public UIInput inputWords;

    //小号图标
    public UIImageCtrl itemIcon;

    //小号数量
    public UILabel labelItemCount;

    //更换图标 添加/使用
    public GameObject useGroup;

    //界面标题
    public UILabel titleText;

    public UILabel lblFreeTimes;

    /// <summary>
    /// Set to 1 for free world sends and for non-world sends, so the zero check in OnSendBtnClicked
    /// passes; otherwise it holds the owned horn item count.
    /// </summary>
    private int itemCount; // 小号数量

    /// <summary>
    /// Compared against MUtils.GetCharactorCount. It is set only for World and Club, so any other
    /// talkType keeps the previous value, which starts at 0.
    /// </summary>
    private int maxWordNum;   // 最大字数限制

    private EmTalkMsgType talkType;  // 聊天种类，聊天界面中使用小号面板会需要使用这个字段，以满足社团聊天界面发送小号

    private int itemID;

    protected override void _OnOpen(params object[] obj)
    {
        // With no argument the panel targets world chat; otherwise obj[0] must unbox to
        // EmTalkMsgType.
        if (obj.Length == 0)
        {
            talkType = EmTalkMsgType.World;  // 默认世界聊天
        }
        else
        {
            talkType = (EmTalkMsgType)obj[0];
        }
        // Registers the send-result callback. _OnClose removes the same delegate, so every open
        // must be followed by a close.
        DynamicDataCenter.RequestData(EmDataType.UseHornSendResult, OnReceiveSendResult);
    }

    protected override void _OnClose()
    {
        // Unsent text is kept in SystemDataCenter and restored by the next _OnResume.
        SystemDataCenter.useHornRemainContent = inputWords.value;
        DynamicDataCenter.RemoveCallBack(EmDataType.UseHornSendResult, OnReceiveSendResult);
    }

    protected override void _OnResume()
    {
        // The horn item id from the const table drives the owned count, the quick shop lookup and
        // the item tips.
        itemID = StaticDataCenter.GetConstVO().worldoutid;
        if (talkType == EmTalkMsgType.World)
        {
            maxWordNum = StaticDataCenter.GetConstVO().worldoutmax;
            //标题
            titleText.text = StormLocalization.Get("UseHorn_Title");
        }
        else if(talkType == EmTalkMsgType.Club)    // 社团聊天用的小号类型为社团小号
        {
            maxWordNum = StaticDataCenter.GetConstVO().cluboutmax;
            //标题
            titleText.text = StormLocalization.Get("UseHorn_ClubTitle");
        }


        if (talkType == EmTalkMsgType.World)
        {
            //免费小号没有用完，并且大于0 则显示免费小号数量
            if (SystemDataCenter.freeChatTimes > 0 && StaticDataCenter.GetConstVO().freetalknum>0)
            {
                lblFreeTimes.gameObject.SetActive(true);
                lblFreeTimes.text = SystemDataCenter.freeChatTimes.ToString();

                itemIcon.gameObject.SetActive(false);
                itemCount = 1;
            }
            else
            {
                lblFreeTimes.gameObject.SetActive(false);
                itemIcon.gameObject.SetActive(true);
                int itemType = (int)EItemType.NormalItem;
                // Reads the horn item's owned count as a NormalItem through the shared bundle and
                // casts ownCount to int.
                CommonItemInfoBundle bundle = MaterialOriginPanel.GetCommonItemInfo(itemType, itemID, true);
                itemCount = (int)bundle.ownCount;
                itemIcon.SetImage(bundle.iconID);
                labelItemCount.text = itemCount.ToString();
            }
        }
        else
        {
            // Non-world chat shows neither the free count nor the icon and always permits sending.
            lblFreeTimes.gameObject.SetActive(false);
            itemIcon.gameObject.SetActive(false);
            itemCount = 1;
        }

        // An empty saved draft shows a placeholder built from maxWordNum / 2, so a limit of 100
        // shows 50. A non-empty draft is put back into the field.
        if (SystemDataCenter.useHornRemainContent == string.Empty)
        {
            inputWords.value = string.Empty;
            inputWords.defaultText = string.Format(StormLocalization.Get("UseHorn_InputDefault"), maxWordNum/2);
        }
        else
        {
            inputWords.value = SystemDataCenter.useHornRemainContent;
        }

        // Hooks truncation to the input's submit event on each resume.
        EventDelegate.Add(inputWords.onSubmit, TruncateChatInput);
    }

    //截字
    public void TruncateChatInput()
    {
        // Replaces newlines with spaces and trims, then writes back only when the cleaned text is
        // over the limit. Longer input is replaced by its cleaned, truncated form. Shorter input
        // keeps its original newlines and spaces in the field.
        string strWords = inputWords.value;
        strWords = strWords.Replace('\n', ' '); // 整体替换回车为空格，如一次替换不掉则使用Regex.Replace(strWords, @"[\n|\r|\f|\t]", @"");
        // 去空格
        strWords = strWords.Trim();
        if (MUtils.GetCharactorCount(strWords) > maxWordNum)
        {
            inputWords.value = MUtils.TruncateString(strWords, maxWordNum);
        }
    }

    public void OnReceiveSendResult(params object[] paras)
    {
        if (paras.Length == 0)
        {
            return;
        }
        
        // Any non-empty result clears both the field and the saved draft before closing, so
        // _OnClose then saves an empty draft.
        inputWords.value = SystemDataCenter.useHornRemainContent = string.Empty;
        
        CloseClick();
    }
    
    public void OnSendBtnClicked()
    {
        // Checks run in order: cleaned text empty, then too long, then no uses left. Each failure
        // shows a tip or the buy panel and returns. Only text that passes all three is sent, with
        // talkType as an int.
        string sendWords = inputWords.value;
        sendWords = sendWords.Replace('\n', ' '); // 整体替换回车为空格，如一次替换不掉则使用Regex.Replace(strWords, @"[\n|\r|\f|\t]", @"");
        // 去空格
        sendWords = sendWords.Trim();
        if (string.IsNullOrEmpty(sendWords))
        {
            UIPopTipsManager.PopText(StormLocalization.Get("UseHorn_CannotBeEmpty"));
            return;
        }

        if (MUtils.GetCharactorCount(sendWords) > maxWordNum)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("UseHorn_TooMuchWords"));
            return;
        }

        if (itemCount == 0)
        {
            if (itemCount <= 0)
            {
                // With no uses left, the quick-shop entry for the horn item opens the multi-buy
                // panel. Without a shop entry, nothing happens.
                ShopData shopdata = ShopDataCenter.QuickShopBuyInfo(EItemType.NormalItem, itemID);
                if (shopdata == null)
                {
                    return;
                }
                UIPanelManagerLocal.instance.OpenPanel("City/ShopMulBuy", shopdata);
            }
            return;
        }

        // The panel stays open after sending and closes when OnReceiveSendResult receives a
        // non-empty result.
        SystemCGMessage.CG_Send_WorldOut((int)talkType, sendWords);
    }

    public void OnBuyBtnClicked()
    {
        // Opens the item detail tips for the horn item, anchored to the icon's transform.
        UIPanelManagerLocal.instance.OpenPanel("Global/ItemDetailTipsPanel", 8, itemID, itemIcon.transform);
    }

    public void OnCanelBuyBtnClicked()
    {
        CloseClick();
    }

    public void OnClick()
    {
        CloseClick();
    }
}
