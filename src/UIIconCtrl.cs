/*
 * Fills the child widgets of one item icon (name label, count label, icon image, level overlay,
 * quality background, star, camp and fragment marks) and routes clicks on it. The entry points
 * either take raw values, look up a CommonItemInfoBundle from a type and id through
 * MaterialOriginPanel.GetCommonItemInfo, or unpack a specific equipment, ornament, item, fragment
 * or hero-fragment record. Apart from the first SetInfo overload, they pass their values to the
 * ten-parameter SetInfoWithJudge, which shows or hides each widget from its value. The star and
 * camp sprites are set by their own methods, which only some entry points call. Most entry points
 * also record itemType and itemId, which OnClick uses to open the item tips popup or to notify
 * msgReceiver.
 */
using UnityEngine;


/// <summary>
/// Ui图标控制
/// </summary>
public class UIIconCtrl : MonoBehaviour {

    /// <summary>
    /// Reward kinds passed to SetInfo as its type; Item is an ordinary item.
    /// </summary>
    public enum RewardItemType
    {
        /// <summary>
        /// The value is the int of EItemType.NormalItem, so it can be compared directly with the
        /// int itemType field.
        /// </summary>
        Item = (int)EItemType.NormalItem,
    }

    /// <summary>
    /// Any of these widget references may be left unassigned, and every method checks for null
    /// before touching one, so a prefab can use only the widgets it needs.
    /// </summary>
    public UIImageCtrl heroLevelImg;
    public UIImageCtrl iconImg;
    public UISprite qualityBg;
    public UILabel lblName;
    public UILabel lblNumber;
    public UILabel lblStar;
    public UISprite equipStar;
    public UISprite heroStar;
    public UISprite campType;
    public UISprite heroFragmentMark;
    /// <summary>
    /// OnClick sends the method named by functionName to this object, with this control as the
    /// argument, only when showTipsOnClick is false and the name is not empty.
    /// </summary>
    public GameObject msgReceiver;
    public string functionName = string.Empty; //接受返回点击的结果
    public int functionParamenter;
    /// <summary>
    /// When true, this takes precedence over msgReceiver in OnClick.
    /// </summary>
    public bool showTipsOnClick = false;
    /// <summary>
    /// Read only by SetInfoWithJudge: when false, a count of zero or less hides lblNumber.
    /// </summary>
    public bool showZeroCount = false;

    public bool showTipsOnHover = true;


    /// <summary>
    /// Every raw SetInfo and SetInfoWithJudge call overwrites this, storing null when the caller
    /// omits the argument.
    /// </summary>
    [HideInInspector]
	public object[] userDataArray;     //用户自定义数据

    [HideInInspector]
    public ItemDataInfo itemData;		//背包物品数据


    /// <summary>
    /// Written by the lookup overloads and the WithOutName helpers and read by OnClick; the raw
    /// overloads and SetOrnamentChips leave the previous values in place.
    /// </summary>
    [HideInInspector]
    public int itemType;
    [HideInInspector]
    public int itemId;

    /// <summary>
    /// The star count is appended as is, so 3 gives "equipment_star03".
    /// </summary>
    string equipStarName = "equipment_star0"; //装备id 1,2,...加到后面
    /// <summary>
    /// SetStarSpriteWithJudge pads the count to two digits, so 7 gives "herostar_07" and 12 gives
    /// "herostar_12".
    /// </summary>
    string heroStarName = "herostar_"; //10,11。。。加到后面


    /// <summary>
    /// Unlike SetInfoWithJudge, this always shows the name and the unformatted count, even for an
    /// empty name or a zero count. It never touches the star, camp or fragment sprites or itemType
    /// and itemId.
    /// </summary>
    public void SetInfo(string name, long number, int p_nImageID, int grade = -1, int p_heroUpImg = 0, object[] _userDataArray = null,
        bool isGoldPurpleHero = false, bool isHeroFragment = false, int lblStarCount = -1) {
        if (lblName != null) {
            lblName.gameObject.SetActive(true);
            lblName.text = name;
        }
        if (lblNumber != null) {
            lblNumber.gameObject.SetActive(true);
            lblNumber.text = number.ToString();
        }

        if (iconImg != null) {
            if (p_nImageID > 0) {
                iconImg.gameObject.SetActive(true);
                iconImg.SetImage(p_nImageID);
            }
            else {
                iconImg.gameObject.SetActive(false);
            }
        }

        if (heroLevelImg != null) {
            // The overlay needs both a positive main image id and a positive overlay id, and is
            // tinted with the quality colour for 0 rather than the grade.
            if (p_nImageID > 0 && p_heroUpImg > 0) {
                heroLevelImg.gameObject.SetActive(true);
                heroLevelImg.SetImage(p_heroUpImg);
                heroLevelImg.uiSprite.color = MUtils.GetQualityColor(0);
            }
            else {
                heroLevelImg.gameObject.SetActive(false);
            }
        }

        if (lblStar != null) {//装备上有星级展示 
            // A negative count hides the label, while 0 is shown as "0".
            if (lblStarCount < 0) {
                lblStar.gameObject.SetActive(false);
            }
            else {
                lblStar.gameObject.SetActive(true);
                lblStar.text = lblStarCount.ToString();
            }
        }
        if (grade > 0 && qualityBg != null) {
            qualityBg.spriteName = MUtils.GetQualityBgName(grade, isGoldPurpleHero);
            qualityBg.gameObject.SetActive(true);
        }
        else {
            if (qualityBg != null) {
                //hide
                qualityBg.gameObject.SetActive(false);
            }
        }

        this.userDataArray = _userDataArray;
    }

    /// <summary>
    /// 旧版兼容保留
    /// </summary>
    public void SetInfo(int id, int type, int count = 0, object[] _userDataArray = null, bool formateNum = true) {
        // The ids are stored before the lookup, and the passed count replaces the bundle's own
        // count.
        itemType = type;
        itemId = id;
        CommonItemInfoBundle commonItemInfo = MaterialOriginPanel.GetCommonItemInfo(type, id, false);
        commonItemInfo.ownCount = count;
        SetInfoWithJudge(commonItemInfo, formateNum);
        // This must come after SetInfoWithJudge, because that call stores null into userDataArray.
        this.userDataArray = _userDataArray;
    }

    /// <summary>
    /// 以背包、押金信息展示滚动列表
    /// </summary>
    public void SetInfoWithJudge(int type, int id) {
        itemType = type;
        itemId = id;
        CommonItemInfoBundle bundle = MaterialOriginPanel.GetCommonItemInfo(itemType, itemId, false);
        SetInfoWithJudge(bundle.myName, bundle.ownCount, bundle.iconID, bundle.grade, bundle.heroLevelIconID,
            null, bundle.isGoldEdge, bundle.isHeroFragment, bundle.textStar);
    }

    public void SetInfoWithJudge(CommonItemInfoBundle bundle, bool formateNum = true) {
        itemType = bundle.itemType;
        itemId = bundle.itemID;

        // textStar drives both the star sprite and, further down, the numeric lblStar label.
        SetStarSpriteWithJudge(itemType, bundle.textStar);
        SetCampSpriteWithJudge(itemType, bundle.campType);
        SetInfoWithJudge(bundle.myName, bundle.ownCount, bundle.iconID, bundle.grade, bundle.heroLevelIconID,
            null, bundle.isGoldEdge, bundle.isHeroFragment, bundle.textStar, formateNum);
    }

    /// <summary>
    /// A count of zero or less hides both star sprites. Equipment and ornaments show only
    /// equipStar, the three hero types show only heroStar, and any other type hides both, so a
    /// reused icon never keeps a stale star.
    /// </summary>
    public void SetStarSpriteWithJudge(int itemType, int starNum) {
        if (starNum <= 0) {
            if (equipStar != null) {
                equipStar.gameObject.SetActive(false);
            }
            if (heroStar != null) {
                heroStar.gameObject.SetActive(false);
            }
            return;
        }
        switch ((EItemType)itemType) {
            case EItemType.EquipmentAndDebris:
            case EItemType.ornaments:
                if (equipStar != null) {
                    equipStar.gameObject.SetActive(true);
                    equipStar.spriteName = equipStarName + starNum;
                }
                if (heroStar != null) {
                    heroStar.gameObject.SetActive(false);
                }
                break;
            case EItemType.HeroDebris:
            case EItemType.Hero:
            case EItemType.HeroDebrisNotSingle:
                if (equipStar != null) {
                    equipStar.gameObject.SetActive(false);
                }
                if (heroStar != null) {
                    heroStar.gameObject.SetActive(true);
                    // Single digits are zero-padded: 5 gives "herostar_05", while 10 gives
                    // "herostar_10".
                    if (starNum < 10) {
                        heroStar.spriteName = heroStarName + "0" + starNum;
                    }
                    else {
                        heroStar.spriteName = heroStarName + starNum;
                    }
                }
                break;
            default:
                if (equipStar != null) {
                    equipStar.gameObject.SetActive(false);
                }
                if (heroStar != null) {
                    heroStar.gameObject.SetActive(false);
                }
                break;
        }
    }

    /// <summary>
    /// The camp sprite is shown only for the three hero types when camp is positive.
    /// MUtils.GetHeroCampIconName receives the sprite itself to update, and every other case hides
    /// it.
    /// </summary>
    public void SetCampSpriteWithJudge(int itemType, int camp) {
        if (campType == null) {
            return;
        }
        if (camp <= 0) {
            campType.gameObject.SetActive(false);
            return;
        }
        switch ((EItemType)itemType) {
            case EItemType.HeroDebris:
            case EItemType.Hero:
            case EItemType.HeroDebrisNotSingle:
                MUtils.GetHeroCampIconName(camp, campType);
                campType.gameObject.SetActive(true);
                break;
            default:
                campType.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Main widget setter: each widget is hidden when its value is empty, zero or negative, so a
    /// reused icon leaves no stale content from an earlier item.
    /// </summary>
    public void SetInfoWithJudge(string name, long number, int imageID, int grade,
        int p_heroUpImg = 0, object[] _userDataArray = null, bool isGoldPurpleHero = false, bool isHeroFragment = false, int lblStarCount = -1, bool formatNumber = true) {
        if (lblName != null) {
            if (string.IsNullOrEmpty(name)) {
                lblName.gameObject.SetActive(false);
            }
            else {
                lblName.gameObject.SetActive(true);

                // The name is wrapped between the colour prefix returned for the grade and NGUI's
                // "[-]" colour-end tag.
                lblName.text = MUtils.GetHeroQualityColor(grade) + name + "[-]";
            }
        }
        if (lblNumber != null) {
            // With showZeroCount false, 0 or -1 hides the count. With it true, 0 is shown,
            // formatted through MUtils.FormatNumber unless formatNumber is false.
            if (!showZeroCount && number <= 0) {
                lblNumber.gameObject.SetActive(false);
            }
            else {
                lblNumber.gameObject.SetActive(true);
                if (formatNumber) {
                    lblNumber.text = MUtils.FormatNumber(number);
                }
                else {
                    lblNumber.text = number.ToString();
                }
            }
        }

        if (iconImg != null) {
            if (imageID <= 0) {
                iconImg.gameObject.SetActive(false);
            }
            else {
                iconImg.gameObject.SetActive(true);
                iconImg.SetImage(imageID);
            }
        }

        if (heroLevelImg != null) {
            // Here the overlay depends only on its own id and is tinted by grade.
            if (p_heroUpImg > 0) {
                heroLevelImg.gameObject.SetActive(true);
                heroLevelImg.SetImage(p_heroUpImg);
                heroLevelImg.uiSprite.color = MUtils.GetQualityColor(grade);
            }
            else {
                heroLevelImg.gameObject.SetActive(false);
            }
        }


        if (qualityBg != null) {
            if (grade <= 0) {
                qualityBg.gameObject.SetActive(false);
            }
            else {
                qualityBg.gameObject.SetActive(true);
                qualityBg.spriteName = MUtils.GetQualityBgName(grade, isGoldPurpleHero);
            }
        }

        if (heroFragmentMark != null) {
            // Visibility follows isHeroFragment, but the sprite name is refreshed on every call.
            heroFragmentMark.gameObject.SetActive(isHeroFragment);
            heroFragmentMark.spriteName = MUtils.GetFragmentQualityBgName(grade, isGoldPurpleHero);
        }

        // There are no braces here, so the whole if/else below is the single statement guarded by
        // the null check.
        if (lblStar != null)//装备上有星级展示 
            if (lblStarCount < 0) {
                lblStar.gameObject.SetActive(false);
            }
            else {
                lblStar.gameObject.SetActive(true);
                lblStar.text = lblStarCount.ToString();
            }
        this.userDataArray = _userDataArray;
    }
    /// <summary>
    /// A null name hides the name label. A template equipID above 99999 turns on the fragment mark,
    /// and isGold equal to 1 selects the gold background. The camp sprite is hidden and the star
    /// sprite comes from the template.
    /// </summary>
    public void SetEquipWithOutName(EquipDataInfo equipData) {
        SetInfoWithJudge(null, equipData.equipBagInfo.count, equipData.equipTemplateVO.piture, equipData.equipTemplateVO.grade,
            0, null, equipData.equipTemplateVO.isGold == 1, equipData.equipTemplateVO.equipID > 99999, -1, true);
        SetCampSpriteWithJudge((int)EItemType.EquipmentAndDebris, 0);
        SetStarSpriteWithJudge((int)EItemType.EquipmentAndDebris, equipData.equipTemplateVO.star);
        itemType = (int)EItemType.EquipmentAndDebris;
        itemId = equipData.equipTemplateVO.equipID;
    }
    public void SetOrnamentWithOutName(OrnamentDataInfo ornamentData) {
        // Passing -1 as the count hides lblNumber unless showZeroCount is set. The star and camp
        // sprites are both hidden.
        SetInfoWithJudge(null, -1, ornamentData.ornamentsTempVO.piture, ornamentData.ornamentsTempVO.grade,
            0, null, ornamentData.ornamentsTempVO.isGold == 1, ornamentData.ornamentsTempVO.ornamentsID > 99999, -1, true);
        itemType = (int)EItemType.ornaments;
        itemId = ornamentData.ornamentsTempVO.ornamentsID;
        SetCampSpriteWithJudge((int)EItemType.ornaments, 0);
        SetStarSpriteWithJudge((int)EItemType.ornaments, 0);
    }
    public void SetItemWithOutName(ItemDataInfo itemData) {
        // The grade argument comes from the template's trait and the overlay from uppicture. The
        // fragment mark is off and lblStar is hidden by the defaults.
        SetInfoWithJudge(null, itemData.itemBagInfo.count, itemData.itemTemplateVO.piture, itemData.itemTemplateVO.trait,
            itemData.itemTemplateVO.uppicture, null, itemData.itemTemplateVO.isGold == 1);
        SetCampSpriteWithJudge((int)EItemType.NormalItem, 0);
        SetStarSpriteWithJudge((int)EItemType.NormalItem, 0);
        itemType = (int)EItemType.NormalItem;
        itemId = itemData.itemTemplateVO.itmeID;
    }
    public void SetFragmentWithOutName(FragmentDataInfo fragmentData) {
        // The fragment is recorded as EquipmentAndDebris with the template's equipID, so its tips
        // open for that id, and the fragment mark is turned on.
        SetInfoWithJudge(null, fragmentData.fragmentBagInfo.count, fragmentData.fragmentTemplateVO.piture, fragmentData.fragmentTemplateVO.grade,
               0, null, false, true);
        SetCampSpriteWithJudge((int)EItemType.EquipmentAndDebris, 0);
        SetStarSpriteWithJudge((int)EItemType.EquipmentAndDebris, fragmentData.fragmentTemplateVO.star);
        itemType = (int)EItemType.EquipmentAndDebris;
        itemId = fragmentData.fragmentTemplateVO.equipID;
    }
    public void SetHeroFragmentWithOutName(HeroDebrisData heroDebrisData) {
        // A fixed grade of 8 drives the name colour, quality background and fragment mark sprite
        // for every hero fragment.
        SetInfoWithJudge(null, heroDebrisData.heroDebrisServerData.count, heroDebrisData.heroDebrisTmpl.piture, 8,
            0, null, false, true);
        SetCampSpriteWithJudge((int)EItemType.HeroDebris, heroDebrisData.heroDebrisTmpl.campType);
        SetStarSpriteWithJudge((int)EItemType.HeroDebris, heroDebrisData.heroDebrisTmpl.star);
        // The sprites above are set with HeroDebris, but the stored type becomes
        // HeroDebrisNotSingle when herocampType is non-zero. Both types take the same branch in
        // the star and camp switches.
        itemType = (heroDebrisData.heroDebrisTmpl.herocampType != 0) ? (int)EItemType.HeroDebrisNotSingle : (int)EItemType.HeroDebris;
        itemId = heroDebrisData.heroDebrisTmpl.heroID;
    }

    /// <summary>
    /// Shows the localized name with the fragment mark on, but leaves itemType, itemId and the star
    /// and camp sprites as they were.
    /// </summary>
    public void SetOrnamentChips(OrnamentChipsDataInfo data) {
        SetInfoWithJudge(StormLocalization.Get(data.ornamentsTempVO.nameID), data.OrnamentChipsInfo.count, data.ornamentsTempVO.piture, data.ornamentsTempVO.grade,
            0, null, data.ornamentsTempVO.isGold == 1, true);
    }

    public void SetOrnamentChipTempVO(OrnamentsTemplateVO data) {
        // A count of 0 hides lblNumber unless showZeroCount is set.
        SetInfoWithJudge(StormLocalization.Get(data.nameID), 0, data.piture, data.grade,
            0, null, data.isGold == 1, true);
    }

    /// <summary>
    /// Empties the slot but keeps the quality background visible with the grade-0 sprite. The star,
    /// camp and fragment-mark sprites keep their previous state.
    /// </summary>
    public void SetNone() {
        if (heroLevelImg != null) {
            heroLevelImg.gameObject.SetActive(false);
        }
        if (iconImg != null) {
            iconImg.gameObject.SetActive(false);
        }
        if (lblName != null) {
            lblName.gameObject.SetActive(false);
        }
        if (lblNumber != null) {
            lblNumber.gameObject.SetActive(false);
        }
        if (qualityBg != null) {
            qualityBg.gameObject.SetActive(true);
            qualityBg.spriteName = MUtils.GetQualityBgName(0, false);
        }

        if (lblStar != null) {
            lblStar.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// NGUI sends OnClick to the object whose collider was clicked. The tips popup wins over
    /// msgReceiver when both are configured.
    /// </summary>
    public void OnClick() {
        if (showTipsOnClick) {
            MUtils.ShowItemPoptips(itemType, itemId, transform);
        }
        else if (msgReceiver != null && !string.IsNullOrEmpty(functionName)) {
            msgReceiver.SendMessage(functionName, this);
        }
    }

    public void OnHover(bool is_hover) {
    }

    /// <summary>
    /// Write-only: greys or restores each assigned image and label. The star, camp and
    /// hero-fragment marks other than heroFragmentMark are not affected.
    /// </summary>
    public bool gray {
        set {
            if (heroLevelImg != null) {
                heroLevelImg.gray = value;
            }
            if (iconImg != null) {
                iconImg.gray = value;
            }
            if (qualityBg != null) {
                qualityBg.gray = value;
            }
            if (heroFragmentMark != null) {
                heroFragmentMark.gray = value;
            }
            if (lblName != null) {
                lblName.gray = value;
            }
            if (lblNumber != null) {
                lblNumber.gray = value;
            }
            if (lblStar != null) {
                lblStar.gray = value;
            }
        }
    }
}
