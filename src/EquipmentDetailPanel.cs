/*
 * Fills one equipment card from an EquipDataInfo and an optional HeroData. The card shows the
 * icon, the quality-coloured name, the type, the stars, up to five stat rows, the owning hero, an
 * optional suit section and up to two action buttons. RefreshDetail drives the sequence:
 * SetPorpertys counts the stat rows and passes the count to SetSuitValue, which rebuilds the
 * widget height, and SetBottomButtons may then take 130 off that height. Each button handler sends
 * a request or opens a panel, then OnBtnClick reports to the GameObject and method name stored by
 * SetCallBack.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipmentDetailPanel : MonoBehaviour
{
    public UIWidget widget;
    public UIIconCtrl icon;
    public HeroPortraitCtrl heroIcon;
    public UILabel nameLabel;
    public UILabel type;
    public UISprite star;
    public UILabel[] porpertys;
    public UIEquipSuitPanel equipSuitPanel;
    public Transform suit;
    public UIGrid buttonGrid;
    public UIButton3 button1;
    public UIButton3 button2;
    public GameObject handle;
    public string HandleFunc;
    /// <summary>
    /// Suit section position when there are no stat rows; SetSuitValue moves it 48 down per row.
    /// </summary>
    Vector3 suitStartPos = new Vector3(0, 220, 0);

    [HideInInspector]
    public long equipmentKey;
    private EquipDataInfo equipDataInfo;
    private HeroData heroData;
    private int btn1 = 0;
    private int btn2 = 0;
    private bool isSuit = false;
    /// <summary>
    /// Tracks whether the 130-unit button area is already taken off widget.height, so repeated
    /// SetBottomButtons calls subtract or restore it only once.
    /// </summary>
    private bool isMinus = false;
    void Awake()
    {
        
    }

    /// <summary>
    /// The default -1 for btn1 hides both buttons. A null equipment returns at once and leaves
    /// every widget unchanged, although equipDataInfo becomes null.
    /// </summary>
    public void RefreshDetail(EquipDataInfo equipment, HeroData hero, int btn1 = -1, int btn2 = -1)
    {
        equipDataInfo = equipment;
        if (equipDataInfo == null)
        {
            return;
        }
        EquipTemplateVO ep = equipDataInfo.equipTemplateVO;
        bool isEquip = false;
        // The hero portrait shows only when the item sits on a hero (heroKey above zero) and a
        // hero was passed in.
        if (equipDataInfo.equipBagInfo != null && equipDataInfo.equipBagInfo.heroKey > 0)
        {
            isEquip = true;

        }
        heroData = hero;
        isSuit = StaticDataCenter.GetSuitTempByEquipID(ep.equipID) == null ? false : true;
        icon.SetInfoWithJudge(null, -1, ep.piture, ep.grade, 0, null, ep.isGold == 1, ep.equipID > 99999);
        nameLabel.text = MUtils.GetHeroQualityColor(ep.grade) + StormLocalization.Get(ep.nameID) + "[-]";
        type.text = StormLocalization.Get("Bag_EquipmentType") + StormLocalization.Get("equipment" + ep.equipType);
        star.spriteName = "equipment_star0" + ep.star;
        // Must run before SetBottomButtons, because it ends in SetSuitValue, which resets the
        // height and isMinus that the button step then adjusts.
        SetPorpertys(ep);
        if (isEquip && heroData != null)
        {
            heroIcon.gameObject.SetActive(true);
            heroIcon.SetPortrait(hero.heroTmpl.heroID, hero.heroTmpl.piture, hero.heroTmpl.campType, hero.heroTmpl.star, (int)hero.heroServerData.lv);
        }
        else{
            heroIcon.gameObject.SetActive(false);
        }
        SetBottomButtons(btn1,btn2);

        // Turning the object off and on makes its components receive OnEnable again after every
        // field is filled.
        this.gameObject.SetActive(false);
        this.gameObject.SetActive(true);
    }

    void SetPorpertys(EquipTemplateVO temp)
    {
        // Rows fill in a fixed order (TD attack, attack, HP, armour, magic resistance) and skip
        // stats of zero or less, so porpertys needs one entry per positive stat. For example,
        // attack 30 and armour 12 give the rows Attack +30 and Armor +12, with curCount 2.
        int curCount = 0;
        if (temp.TDattack > 0)
        {
            porpertys[curCount].text = "TDAttack";
            porpertys[curCount].transform.GetChild(0).GetComponent<UILabel>().text = "+" + temp.TDattack;
            curCount++;
        }
        if (temp.attack > 0)
        {
            porpertys[curCount].text = "Attack";
            porpertys[curCount].transform.GetChild(0).GetComponent<UILabel>().text = "+" + temp.attack;
            curCount++;
        }
        if (temp.hp > 0)
        {
            porpertys[curCount].text = "Hp";
            porpertys[curCount].transform.GetChild(0).GetComponent<UILabel>().text = "+" + temp.hp;
            curCount++;
        }
        if (temp.armor > 0)
        {
            porpertys[curCount].text = "Armor";
            porpertys[curCount].transform.GetChild(0).GetComponent<UILabel>().text = "+" + temp.armor;
            curCount++;
        }
        if (temp.magicResistance > 0)
        {
            porpertys[curCount].text = "MagicResistance";
            porpertys[curCount].transform.GetChild(0).GetComponent<UILabel>().text = "+" + temp.magicResistance;
            curCount++;
        }

        for (int i = 0; i < porpertys.Length; i++)
        {
            porpertys[i].gameObject.SetActive(i < curCount);
        }
        SetSuitValue(curCount);

    }

    private void SetSuitValue(int count)
    {
        if (isSuit)
        {
            suit.gameObject.SetActive(true);
            // Height grows 48 per row. With a suit, 3 rows give 950 + 144 = 1094 and move the suit
            // to y = 220 - 144 = 76. Without a suit, 3 rows give 440 + 144 = 584.
            widget.height = 950 + count * 48;
            suit.transform.localPosition = suitStartPos - new Vector3(0, 48 * count, 0);
            equipSuitPanel.OpenEquipSuitPanel(equipDataInfo, false,heroData);
        }
        else
        {
            widget.height = 440 + count * 48;
            suit.gameObject.SetActive(false);

        }
        isMinus = false;
    }


    /// <summary>
    /// A btn1 below zero hides both buttons and subtracts 130 once, so 584 becomes 454. Otherwise
    /// any removed 130 is added back. A btn2 below zero hides only the second button.
    /// </summary>
    public void SetBottomButtons(int btn1, int btn2)
    {
        if (btn1 < 0)
        {
            if (!isMinus)
            {
                widget.height -= 130;
                isMinus = true;
            }
            button1.gameObject.SetActive(false);
            button2.gameObject.SetActive(false);
            return;
        }
        else
        {
            if (isMinus)
            {
                widget.height += 130;
                isMinus = false;
            }
        }

        SetBtn(button1, btn1);
        if (btn2 < 0)
        {
            SetBottomBtn(button2, false);
        }
        else
        {
            SetBtn(button2, btn2);
        }
        buttonGrid.Reposition();
    }

    /// <summary>
    /// Types 0 to 3 set a localized label and bind the matching handler. Type 10 only activates the
    /// button with its existing label and handlers, and any other value leaves the button
    /// untouched.
    /// </summary>
    void SetBtn(UIButton3 btn, int type)
    {
        switch (type)
        {
            case 0:		  //脱下
                SetBottomBtn(btn, true, StormLocalization.Get("EquipDetailPanel_btn00"), new EventDelegate(OnTuoxiaClick));
                break;
            case 1:			//替换
                SetBottomBtn(btn, true, StormLocalization.Get("EquipDetailPanel_btn01"), new EventDelegate(OnReplaceClick));
                break;
            case 2:			//掉落
                SetBottomBtn(btn, true, StormLocalization.Get("EquipDetailPanel_btn02"), new EventDelegate(OnDiaoluoClick));
                break;
            case 3:			//穿上
                SetBottomBtn(btn, true, StormLocalization.Get("EquipDetailPanel_btn03"), new EventDelegate(OnChuanShangClick));
                break;
            case 10:			//强化去掉强化的按钮
                btn.gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Shown buttons go under buttonGrid and hidden ones under its parent, so Reposition lays out
    /// only the visible buttons. onClick is cleared first so each button keeps a single handler.
    /// </summary>
    void SetBottomBtn(UIButton3 button, bool show, string lbl = "", EventDelegate callback = null)
    {
        if (show)
        {
            button.transform.SetParent(buttonGrid.transform);
            button.gameObject.SetActive(true);
            button.normalText = lbl;
            button.label.text = lbl;
            button.onClick.Clear();
            button.onClick.Add(callback);
        }
        else
        {
            button.transform.SetParent(buttonGrid.transform.parent);
            button.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Sends an unequip request for this bag item and stores, in HeroDataCenter, the hero's key and
    /// its TD attack as computed at click time. The caller is notified through OnBtnClick even when
    /// no hero or equipment is set.
    /// </summary>
    public void OnTuoxiaClick()
    {
        if (equipDataInfo != null && heroData != null)
        {

            List<long> equipKeyList = new List<long>();
			equipKeyList.Add(equipDataInfo.equipBagInfo.key);
			EquipCGMessage.CG_Unsnatch_Equip(heroData.heroServerData.key, equipKeyList, true);
			HeroDataCenter.equipmentChangedHeroKey = heroData.heroServerData.key;
			HeroDataCenter.equipmentChangedHeroTDAtk = HeroDataCenter.GetHeroTDAttack((int)heroData.heroServerData.heroId, (int)heroData.heroServerData.stepLv, (int)heroData.heroServerData.lv, heroData.heroServerData.key);
        }
        
        OnBtnClick();
    }
    /// <summary>
    /// An item on no hero (heroKey zero or less) is dressed on heroData directly, with the same
    /// HeroDataCenter bookkeeping as in the other handlers. An equipped item instead opens
    /// ChooseEquipmentPanel with its equip type, the item and the hero.
    /// </summary>
    public void OnReplaceClick()
    {
        //还没装备
        if (equipDataInfo.equipBagInfo.heroKey <=0)
        {
            EquipCGMessage.CG_Dress_Equip(heroData.heroServerData.key, equipDataInfo.equipBagInfo.key, true);
            HeroDataCenter.equipmentChangedHeroKey = heroData.heroServerData.key;
            HeroDataCenter.equipmentChangedHeroTDAtk = HeroDataCenter.GetHeroTDAttack((int)heroData.heroServerData.heroId, (int)heroData.heroServerData.stepLv, (int)heroData.heroServerData.lv, heroData.heroServerData.key);
        }
        else

            UIPanelManagerLocal.instance.OpenPanel("City/ChooseEquipmentPanel", equipDataInfo.equipTemplateVO.equipType, equipDataInfo, heroData);

        OnBtnClick();
    }
    public void OnDiaoluoClick()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", equipDataInfo.equipTemplateVO.equipID, GetEquipType(equipDataInfo.equipTemplateVO.equipType));
        OnBtnClick();
    }
    public void OnChuanShangClick()
    {
        if (equipDataInfo != null && heroData != null)
        {
            EquipCGMessage.CG_Dress_Equip(heroData.heroServerData.key, equipDataInfo.equipBagInfo.key, true);
            HeroDataCenter.equipmentChangedHeroKey = heroData.heroServerData.key;
            HeroDataCenter.equipmentChangedHeroTDAtk = HeroDataCenter.GetHeroTDAttack((int)heroData.heroServerData.heroId, (int)heroData.heroServerData.stepLv, (int)heroData.heroServerData.lv, heroData.heroServerData.key);
        }
        OnBtnClick();
    }


    /// <summary>
    /// Passes this card as the argument. Nothing is sent until SetCallBack has supplied both a
    /// target and a method name.
    /// </summary>
    public void OnBtnClick()
    {
        if (handle != null && HandleFunc != null)
        {
            handle.SendMessage(HandleFunc, this);
        }
    }
    public void SetCallBack(GameObject handler, string func)
    {
        handle = handler;
        HandleFunc = func;
    }

    /// <summary>
    /// Equip types 0 to 4 map to EquipmentAndDebris, 5 and 6 to ornaments and 8 to Artifact; any
    /// other value stays None.
    /// </summary>
    EItemType GetEquipType(int pos)
    {
        EItemType type = EItemType.None;
        if (pos < 5)
        {
            type = EItemType.EquipmentAndDebris;
        }
        else if (pos < 7)
        {
            type = EItemType.ornaments;
        }
        else if (pos == 8)
        {
            type = EItemType.Artifact;
        }
        return type;
    }
}
