/*
 * Shows the set bonus panel for one piece of equipment. It finds the suit template the item
 * belongs to, fills four slot items and seven bonus lines, and colors each bonus tier by how many
 * slots count as equipped. OpenEquipSuitPanel stores the item, fragment flag, optional hero and
 * mode in fields that ShowEquipSuitInfo reads later. In datacenter mode, drawing waits for a
 * callback registered with DynamicDataCenter for EQUIP_IN_SLOT instead of happening at once.
 * CloseEquipSuitPanel hides the panel and removes that same callback, and OnDisable also runs it
 * in that mode.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIEquipSuitPanel : MonoBehaviour
{
    [SerializeField]
    public UILabel lblSuitName;

    [SerializeField]
    public UILabel lblEquipSuit2Des1;
    [SerializeField]
    public UILabel lblEquipSuit2Value1;

    [SerializeField]
    public UILabel lblEquipSuit3Des1;
    [SerializeField]
    public UILabel lblEquipSuit3Value1;
    [SerializeField]
    public UILabel lblEquipSuit3Des2;
    [SerializeField]
    public UILabel lblEquipSuit3Value2;

    [SerializeField]
    public UILabel lblEquipSuit4Des1;
    [SerializeField]
    public UILabel lblEquipSuit4Value1;
    [SerializeField]
    public UILabel lblEquipSuit4Des2;
    [SerializeField]
    public UILabel lblEquipSuit4Value2;
    [SerializeField]
    public UILabel lblEquipSuit4Des3;
    [SerializeField]
    public UILabel lblEquipSuit4Value3;
    [SerializeField]
    public UILabel lblEquipSuit4Des4;
    [SerializeField]
    public UILabel lblEquipSuit4Value4;
    /// <summary>
    /// ShowEquipSuitInfo indexes entries 0 to 3 directly, so this list needs at least four items;
    /// in fragment mode its Count is used as the equipped number.
    /// </summary>
    [SerializeField]
    public List<SuitEquipItem> suitEquipList;

    /// <summary>
    /// Set by OpenEquipSuitPanel and read by each later redraw, including redraws triggered by the
    /// datacenter callback.
    /// </summary>
    private EquipDataInfo curEquip;
    private bool isRequestFromDatacenter;
    /// <summary>
    /// Optional hero whose key is used only when no other hero key could be found for the item.
    /// </summary>
    private HeroData equipHero;
    private bool isEquipFragment;

    /// <summary>
    /// Stores all inputs before drawing, because in datacenter mode the draw happens later through
    /// a callback that takes no arguments of its own.
    /// </summary>
    public void OpenEquipSuitPanel(EquipDataInfo equip, bool isfrag, HeroData heroData = null, bool requestFromDatacenter = false)
    {
        isEquipFragment = isfrag;
        curEquip = equip;
        equipHero = heroData;
        isRequestFromDatacenter = requestFromDatacenter;

        // In this mode nothing is drawn here; ShowEquipSuitInfo runs when DynamicDataCenter
        // invokes the registered callback.
        if (requestFromDatacenter)
        {
            RequestDataFromDataCenter(true);
            return;
        }

        ShowEquipSuitInfo();
    }

    public void OnDisable()
    {
        // Only panels opened in datacenter mode unregister on disable; panels opened directly
        // never registered a callback.
        if (isRequestFromDatacenter)
        {
            CloseEquipSuitPanel();
        }
    }

    public void CloseEquipSuitPanel()
    {
        // Re-enables the name label because the failure paths of ShowEquipSuitInfo hide it, which
        // would otherwise carry over to the next open.
        gameObject.SetActive(false);
        lblSuitName.gameObject.SetActive(true);
        RequestDataFromDataCenter(false);
    }

    /// <summary>
    /// Passing true registers ShowEquipSuitInfo for EQUIP_IN_SLOT data, and false removes the same
    /// method, so both calls must pass the same delegate.
    /// </summary>
    private void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {
            DynamicDataCenter.RequestData(EmDataType.EQUIP_IN_SLOT, ShowEquipSuitInfo, true);
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_IN_SLOT, ShowEquipSuitInfo);
        }
    }

    /// <summary>
    /// Takes params object[] so it can be used as the datacenter callback; the arguments are
    /// ignored and all input comes from the fields set at open.
    /// </summary>
    private void ShowEquipSuitInfo(params object[] objs)
    {
        if(curEquip != null && curEquip.equipTemplateVO!=null)
        {
            SuitTemplateVO suitTempVO = null;

            // For fragments, integer division by 100 gives the id used for the suit lookup. For
            // example, an equipID of 123456 becomes 1234.
            if(isEquipFragment)
            {
                suitTempVO = StaticDataCenter.GetSuitTempByEquipID(curEquip.equipTemplateVO.equipID/100);
            }
            else
            {
                suitTempVO = StaticDataCenter.GetSuitTempByEquipID(curEquip.equipTemplateVO.equipID);
            }

            // A null template means the item belongs to no suit, and the else branch hides the
            // panel.
            if(suitTempVO!=null)
            {
                gameObject.SetActive(true);
                lblSuitName.gameObject.SetActive(true);
                lblSuitName.text = StormLocalization.Get(suitTempVO.namelange);
                
                // Any of the four templates may be null; each is passed unchanged to its slot
                // item.
                EquipTemplateVO equip1 = EquipTemplateVODataCenter.GetTemplateVO(suitTempVO.equipid1, true);
                EquipTemplateVO equip2 = EquipTemplateVODataCenter.GetTemplateVO(suitTempVO.equipid2, true);
                EquipTemplateVO equip3 = EquipTemplateVODataCenter.GetTemplateVO(suitTempVO.equipid3, true);
                EquipTemplateVO equip4 = EquipTemplateVODataCenter.GetTemplateVO(suitTempVO.equipid4, true);

                // Fragment mode shows all four slots with the flag set to true and hero key 0.
                if(isEquipFragment)
                {
                    suitEquipList[0].SetInfo(equip1, true, 0);
                    suitEquipList[1].SetInfo(equip2, true, 0);
                    suitEquipList[2].SetInfo(equip3, true, 0);
                    suitEquipList[3].SetInfo(equip4, true, 0);
                }
                else
                {
                    // The hero key is resolved in order: the bag owner of the item, then the
                    // selected hero of an active FormationOthersPanel, and otherwise 0.
                    long heroKey = 0;
                    if(curEquip.equipBagInfo!=null)
                    {
                        heroKey = curEquip.equipBagInfo.heroKey;
                    }
                    else if (FormationOthersPanel.instance != null && FormationOthersPanel.instance.gameObject.transform.IsActive())
                    {
                        heroKey = FormationOthersPanel.instance.selectedUpHero.thisHeroData.heroServerData.key;
                    }

                    // The explicit hero is used only when a hero was passed and no key was found
                    // above. The two branches differ only in which key reaches SetInfo.
                    if (equipHero == null || heroKey != 0)
                    {
                        suitEquipList[0].SetInfo(equip1, false, heroKey);
                        suitEquipList[1].SetInfo(equip2, false, heroKey);
                        suitEquipList[2].SetInfo(equip3, false, heroKey);
                        suitEquipList[3].SetInfo(equip4, false, heroKey);
                    }
                    else
                    {
                        heroKey = equipHero.heroServerData.key;
                        suitEquipList[0].SetInfo(equip1, false, heroKey);
                        suitEquipList[1].SetInfo(equip2, false, heroKey);
                        suitEquipList[2].SetInfo(equip3, false, heroKey);
                        suitEquipList[3].SetInfo(equip4, false, heroKey);
                    }
                }

                int equipedNum = 0;
                // Fragments count every slot as equipped, so with four slots all three tiers are
                // lit.
                if(isEquipFragment)
                {
                    equipedNum = suitEquipList.Count;
                }
                else
                {
                    // This must run after the SetInfo calls above, because IsEquipmentEquiped
                    // reflects the hero key just passed to each slot.
                    foreach(var suitEquip in suitEquipList)
                    {
                        if(suitEquip.IsEquipmentEquiped)
                        {
                            equipedNum++;
                        }
                    }
                }

                // The localization key is the prefix plus the property value, and the same key
                // selects the attribute icon. The tiers show one line for 2 pieces, two for 3 and
                // four for 4.
                string str = "EquipRefineType" + suitTempVO.property11;
                lblEquipSuit2Des1.text = StormLocalization.Get(str) + ":";
                MUtils.AddAttrIcon(lblEquipSuit2Des1.gameObject, str);
                lblEquipSuit2Value1.text = "+" + suitTempVO.pronum11.ToString();

                str = "EquipRefineType" + suitTempVO.property21;
                lblEquipSuit3Des1.text = StormLocalization.Get(str) + ":";
                MUtils.AddAttrIcon(lblEquipSuit3Des1.gameObject, str);
                lblEquipSuit3Value1.text = "+" + suitTempVO.pronum21.ToString();

                str = "EquipRefineType" + suitTempVO.property22;
                lblEquipSuit3Des2.text = StormLocalization.Get(str) + ":";
                MUtils.AddAttrIcon(lblEquipSuit3Des2.gameObject, str);
                lblEquipSuit3Value2.text = "+" + suitTempVO.pronum22.ToString();

                str = "EquipRefineType" + suitTempVO.property31;
                lblEquipSuit4Des1.text = StormLocalization.Get(str) + ":";
                MUtils.AddAttrIcon(lblEquipSuit4Des1.gameObject, str);
                lblEquipSuit4Value1.text = "+" + suitTempVO.pronum31.ToString();
                
                str = "EquipRefineType" + suitTempVO.property32;
                lblEquipSuit4Des2.text = StormLocalization.Get(str) + ":";
                MUtils.AddAttrIcon(lblEquipSuit4Des2.gameObject, str);
                lblEquipSuit4Value2.text = "+" + suitTempVO.pronum32.ToString();
                
                str = "EquipRefineType" + suitTempVO.property33;
                lblEquipSuit4Des3.text = StormLocalization.Get(str) + ":";
                MUtils.AddAttrIcon(lblEquipSuit4Des3.gameObject, str);
                lblEquipSuit4Value3.text = "+" + suitTempVO.pronum33.ToString();
                
                str = "EquipRefineType" + suitTempVO.property34;
                lblEquipSuit4Des4.text = StormLocalization.Get(str) + ":";
                MUtils.AddAttrIcon(lblEquipSuit4Des4.gameObject, str);
                lblEquipSuit4Value4.text = "+" + suitTempVO.pronum34.ToString();

                // Dividing by 255.0f maps byte channels to Unity's 0 to 1 range; for example, 213
                // / 255 is about 0.835.
                Color lightColor = new Color(255 / 255.0f, 213 / 255.0f, 53 / 255.0f);
                Color whiteColor = Color.white;
                Color grayColor = Color.gray;

                // The thresholds are checked independently. For example, equipedNum 3 lights the
                // 2- and 3-piece tiers and leaves the 4-piece tier gray. Lit descriptions use
                // lightColor and lit values use white.
                if (equipedNum < 2)
                {
                    lblEquipSuit2Des1.color = grayColor;
                    lblEquipSuit2Value1.color = grayColor;
                }
                else
                {
                    lblEquipSuit2Des1.color = lightColor;
                    lblEquipSuit2Value1.color = whiteColor;
                }

                if (equipedNum < 3)
                {
                    lblEquipSuit3Des1.color = grayColor;
                    lblEquipSuit3Value1.color = grayColor;
                    lblEquipSuit3Des2.color = grayColor;
                    lblEquipSuit3Value2.color = grayColor;
                }
                else
                {
                    lblEquipSuit3Des1.color = lightColor;
                    lblEquipSuit3Value1.color = whiteColor;
                    lblEquipSuit3Des2.color = lightColor;
                    lblEquipSuit3Value2.color = whiteColor;
                }
                
                if (equipedNum < 4)
                {
                    lblEquipSuit4Des1.color = grayColor;
                    lblEquipSuit4Value1.color = grayColor;
                    lblEquipSuit4Des2.color = grayColor;
                    lblEquipSuit4Value2.color = grayColor;
                    lblEquipSuit4Des3.color = grayColor;
                    lblEquipSuit4Value3.color = grayColor;
                    lblEquipSuit4Des4.color = grayColor;
                    lblEquipSuit4Value4.color = grayColor;
                }
                else
                {
                    lblEquipSuit4Des1.color = lightColor;
                    lblEquipSuit4Value1.color = whiteColor;
                    lblEquipSuit4Des2.color = lightColor;
                    lblEquipSuit4Value2.color = whiteColor;
                    lblEquipSuit4Des3.color = lightColor;
                    lblEquipSuit4Value3.color = whiteColor;
                    lblEquipSuit4Des4.color = lightColor;
                    lblEquipSuit4Value4.color = whiteColor;
                }
            }
            else
            {
                // The item has no suit, so both the panel and its name label are hidden.
                gameObject.SetActive(false);
                lblSuitName.gameObject.SetActive(false);
            }
        }
        else
        {
            // No item or no template was given, so there is nothing to look up and the panel is
            // hidden.
            gameObject.SetActive(false);
            lblSuitName.gameObject.SetActive(false);
        }
    }
} // end class

public class FunctionLinkItemCtrl : MonoBehaviour
{



}// end FunctionLinkItemCtrl
