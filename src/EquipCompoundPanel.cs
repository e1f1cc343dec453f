/*
 * Lets the player combine copies of an equipment's original item into the evolved item that lists
 * it as originalID. InitData builds equipCompoundList once from templates that have an originalID
 * or evolveID, then on every call refreshes owned counts from bag equipment not worn by heroes.
 * When slot data arrives, UpdataEquipInfo re-selects the current tab. TabSelected filters the list
 * by the tab's equipTypes entry, fills the grid and picks an item, and UpdateCompoundArea turns
 * that item into icons, owned count, slider, maximum count and cost. Add, Subtract and typed input
 * keep compoundCount between 0 and maxCompoundCount, while CompoundClick checks gold, plays the
 * effect, shows the zhezhao objects and sends the request one second later.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EquipCompoundPanel : UIPanelCtrlBase
{
    /// <summary>
    /// Pairs an evolvable template with how many of it the player owns; equipCount starts at 0 and
    /// is filled by UpdateEquipCount.
    /// </summary>
    public class EquipCompoundInfo
    {
        public int equipId;
        public int equipCount;
        public EquipTemplateVO equipTemplateVO;

        public EquipCompoundInfo(EquipTemplateVO temp)
        {
            equipId = temp.equipID;
            equipCount = 0;
            equipTemplateVO = temp;
        }
    }

    public GameObject equipItemPrefab;
    public UISuperGrid equipGrid;
    /// <summary>
    /// Tab index i shows equipment whose equipType equals equipTypes[i]; TabSelected ignores any
    /// index at or beyond this array's length.
    /// </summary>
    public EmEquipPosition[] equipTypes;
    public UITabCtrl rightTabs; 

    public GameObject zhezhao;
    public GameObject zhezhao2;

    #region Left Part
    [Header("Left Area")]
    public UIIconCtrl evolveIcon;
    public UIIconCtrl originalIcon;

    public UIInput lblEvolveCount;
    public UILabel lblOwnedCount;
    public UISlider evolveSlider;
    public UILabel costMoney;

    public UIParticleEffect compoundEffect;

    private EquipTemplateVO[] equipList;
    private List<EquipCompoundInfo> equipCompoundList;

    private List<UIIconCtrl> equipIconList;

    private EquipCompoundInfo currentEquip;
    /// <summary>
    /// -1 means no tab is shown; because TabSelected returns early when the index is unchanged,
    /// resetting this to -1 forces the grid to rebuild.
    /// </summary>
    private int currentTabIndex = -1;
    /// <summary>
    /// The amount chosen to compose, kept between 0 and maxCompoundCount; the maximum is owned
    /// originals divided by three, so 7 owned gives 2.
    /// </summary>
    private int compoundCount;
    private int maxCompoundCount;

    /// <summary>
    /// Set by UpdataEquipInfo so the next TabSelected keeps currentEquip selected instead of
    /// jumping to the first item; TabSelected clears it once used.
    /// </summary>
    private bool notChangeEquip = false;

    private bool _inited;

    #endregion

    /// <summary>
    /// The template scan runs only once, guarded by _inited, but owned counts are recomputed on
    /// every call.
    /// </summary>
    private void InitData()
    {
        if (!_inited)
        {
            equipIconList = new List<UIIconCtrl>();
            this.equipList = EquipTemplateVODataCenter.instance.array;
            this.equipCompoundList = new List<EquipCompoundInfo>();
            for (int i = 0; i < equipList.Length; i++)
            {
                // Only templates linked to an original or an evolved form take part in composing.
                if (equipList[i].originalID > 0 || equipList[i].evolveID > 0)
                {
                    EquipCompoundInfo info = new EquipCompoundInfo(equipList[i]);
                    equipCompoundList.Add(info);
                }
            }
            equipCompoundList.OrderBy(equip => equip.equipTemplateVO.order).ToArray();
            _inited = true;
        }
        UpdateEquipCount();
    }

    //更新装备数量
    private void UpdateEquipCount()
    {
        // For each compound entry, takes the count of the first bag item with the same equipId;
        // entries with no match are set to 0 so counts from an earlier refresh do not linger.
        List<EquipDataInfo> equipList = BagDataCenter.GetEquipsNotInHero();
        EquipDataInfo info = null;
        for (int i = 0; i < equipCompoundList.Count; i++)
        {
            info = null;
            foreach (EquipDataInfo equip in equipList)
            {
                if (equip.equipBagInfo.equipId == equipCompoundList[i].equipId)
                {
                    info = equip;
                    break;
                }
            }
            if (info != null)
            {
                equipCompoundList[i].equipCount = info.equipBagInfo.count;
            }
            else
            {
                equipCompoundList[i].equipCount = 0;
            }
        }
    }


    /// <summary>
    /// Hides both zhezhao objects and registers the two data callbacks; _OnClose removes the same
    /// two so they stop firing after the panel closes.
    /// </summary>
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);


        this.zhezhao.SetActive(false);
        this.zhezhao2.SetActive(false);

        DynamicDataCenter.RequestData(EmDataType.EquipCompoundData, UpdateEquipCompoundInfo);


        // This callback drives InitData and the first tab selection.
        DynamicDataCenter.RequestData(EmDataType.EQUIP_IN_SLOT, UpdataEquipInfo);
    }

    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_IN_SLOT, UpdataEquipInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.EquipCompoundData, UpdateEquipCompoundInfo);
        base._OnClose();
    }

    public void UpdataEquipInfo(params object[] paras)
    {
        // Counts must be fresh before the tab rebuild reads them.
        InitData();

        int tabIndex = currentTabIndex;
        notChangeEquip = true;
        // Resetting to -1 gets SelectTab past TabSelected's same-tab check; on the first open the
        // stored -1 makes it select tab 0.
        currentTabIndex = -1;
        rightTabs.SelectTab(tabIndex < 0 ? 0 : tabIndex);
    }

    public void UpdateEquipCompoundInfo(params object[] paras)
    {
        // A response with no payload leaves the zhezhao objects showing.
        if (paras == null || paras.Length == 0)
        {
            return;
        }

        this.zhezhao.SetActive(false);
        this.zhezhao2.SetActive(false);
    }

    public void TabSelected(object obj)
    {
        // The tab control is expected to pass a boxed int.
        int index = (int)obj;
        if (index >= this.equipTypes.Length)
        {
            return;
        }
        if (currentTabIndex == index)
        {
            return;
        }
        currentTabIndex = index;

        int equipType = (int)this.equipTypes[currentTabIndex];
        List<EquipCompoundInfo> equipTarget = new List<EquipCompoundInfo>();
        for (int i = 0; i < equipCompoundList.Count; i++)
        {
            // Entries whose order is 0 or less never appear in any tab.
            if (equipCompoundList[i].equipTemplateVO.equipType == equipType && equipCompoundList[i].equipTemplateVO.order > 0)
            {
                equipTarget.Add(equipCompoundList[i]);
            }
        }

        // The grid receives a copy sorted by ascending order and calls EquipSelected on this
        // object when an item is clicked.
        equipGrid.SetInfoList<EquipCompoundInfo>(equipTarget.OrderBy(e => e.equipTemplateVO.order).ToList(), this.equipItemPrefab);

        equipGrid.SetCallBackFunction(this.gameObject, "EquipSelected", true);

        // Looks for the previously chosen equipId among the rebuilt grid items so a data refresh
        // does not move the selection.
        if (notChangeEquip && currentEquip != null)
        {
            notChangeEquip = false;
            foreach (GameObject item in equipGrid.itemObjList)
            {
                UICompoundEquipDetail detail = item.GetComponent<UICompoundEquipDetail>();
                if (detail != null && detail.bagSlotInfo != null && detail.bagSlotInfo.equipId == currentEquip.equipId)
                {
                    equipGrid.SelectItem(detail.nDataIndex, false);
                    currentEquip = equipTarget[detail.nDataIndex];
                    UpdateCompoundArea();
                    return;
                }
            }
        }

        // With no selection to keep, the first grid item becomes current.
        equipGrid.SelectItem(0, false);
        currentEquip = equipTarget[0];
        UpdateCompoundArea();
    }

    public void EquipSelected(UICompoundEquipDetail detail)
    {
        // Clicks on items without data are ignored.
        if (detail == null || detail.bagSlotInfo == null)
        {
            return;
        }
        currentEquip = detail.bagSlotInfo;
        equipGrid.SelectItem(detail.nDataIndex, false);
        UpdateCompoundArea();
    }

    #region 左侧合成区

    //设置左侧信息区
    private void UpdateCompoundArea()
    {
        // Fills the left area from currentEquip: evolved icon, original icon, owned count, slider,
        // maximum count and cost.
        if (currentEquip == null)
        {
            return;
        }
        this.evolveIcon.SetInfoWithJudge(null, 0, currentEquip.equipTemplateVO.piture, currentEquip.equipTemplateVO.grade, 0, null, false, false, currentEquip.equipTemplateVO.grade);
        this.evolveIcon.itemId = currentEquip.equipTemplateVO.equipID;
        this.evolveIcon.SetStarSpriteWithJudge((int)EItemType.EquipmentAndDebris, currentEquip.equipTemplateVO.star);


        // The original is looked up in equipCompoundList, so an original that has neither
        // originalID nor evolveID is not found and every value in the area is shown as zero.
        EquipCompoundInfo originalEquip = GetEquipInfo(currentEquip.equipTemplateVO.originalID);
        if (originalEquip == null)
        {
            Debug.LogError("Not Find Compound Equip!");
            lblOwnedCount.text = 0 + " / 3";
            evolveSlider.value = 0;
            this.maxCompoundCount = this.compoundCount = 0;
            this.lblEvolveCount.value = this.compoundCount.ToString();
            costMoney.text = "0" + string.Empty;
            return;
        }

        originalIcon.SetInfoWithJudge(null, 0, originalEquip.equipTemplateVO.piture, originalEquip.equipTemplateVO.grade, 0, null, false, false, originalEquip.equipTemplateVO.grade);
        originalIcon.itemType = evolveIcon.itemType = (int)EItemType.EquipmentAndDebris;
        originalIcon.itemId = currentEquip.equipTemplateVO.originalID;
        originalIcon.SetStarSpriteWithJudge((int)EItemType.EquipmentAndDebris, originalEquip.equipTemplateVO.star);

        // Shown as "owned / 3".
        lblOwnedCount.text = originalEquip.equipCount.ToString() + " / 3";
        if (originalEquip.equipCount == 0)
        {
            evolveSlider.value = 0;
            this.maxCompoundCount = this.compoundCount = 0;
            lblEvolveCount.value = this.compoundCount.ToString();
            costMoney.text = "0" + string.Empty;
            return;
        }
        // Slider fill is owned divided by three, capped at 1: 2 owned gives about 0.67 and 4 owned
        // gives 1.
        evolveSlider.value = Mathf.Clamp(originalEquip.equipCount / 3f, 0, 1);
        // Integer division, so 7 owned gives 2 composes; the chosen amount starts at that maximum.
        this.maxCompoundCount = this.compoundCount = originalEquip.equipCount / 3;
        lblEvolveCount.value = this.compoundCount.ToString();
        SetCostMoney();
    }

    public void AddClick()
    {
        // Stops at maxCompoundCount.
        if (compoundCount < maxCompoundCount)
        {
            this.compoundCount++;
            lblEvolveCount.value = this.compoundCount.ToString();
            SetCostMoney();
        }
    }

    public void SubtractClick()
    {
        // Stops at 0.
        if (compoundCount > 0)
        {
            this.compoundCount--;
            lblEvolveCount.value = this.compoundCount.ToString();
            SetCostMoney();
        }
    }

    public void OnInputChange()
    {
        // Empty input is treated as 0.
        if (string.IsNullOrEmpty(lblEvolveCount.value))
        {
            this.compoundCount = 0;
            lblEvolveCount.value = "0";
            SetCostMoney();
            return;
        }

        // Rewrites the text in its parsed form, so "007" becomes "7"; text int.Parse cannot read
        // raises a FormatException here.
        if (lblEvolveCount.value != int.Parse(lblEvolveCount.value).ToString())
        {
            lblEvolveCount.value = int.Parse(lblEvolveCount.value).ToString();
        }

        // Values above the maximum or below 0 are clamped, in that order.
        if (int.Parse(lblEvolveCount.value) > this.maxCompoundCount)
        {
            lblEvolveCount.value = this.maxCompoundCount.ToString();
        }

        if (int.Parse(lblEvolveCount.value) < 0)
        {
            lblEvolveCount.value = "0";
        }

        this.compoundCount = int.Parse(lblEvolveCount.value);
        SetCostMoney();
    }

    private void SetCostMoney()
    {
        long money = GetCostMoney(this.compoundCount);
        // A cost above the player's gold is wrapped in an NGUI color tag so it shows in red.
        if (money > RoleDataCenter.roleInfoData.roleResBean.gold)
        {
            costMoney.text = "[FF6060FF]" + MUtils.FormatNumber(money) + "[-]";
        }
        else
        {
            costMoney.text = MUtils.FormatNumber(money);
        }
    }

    private long GetCostMoney(int count)
    {
        // Cost is the original template's spendMoney times count, so 500 times 3 gives 1500.
        EquipTemplateVO temp = EquipTemplateVODataCenter.GetTemplateVO(currentEquip.equipTemplateVO.originalID);
        return temp.spendMoney * count;
    }

    //合成
    public void CompoundClick()
    {
        if (compoundCount > 0)
        {
            // Without enough gold, the material source panel for silver opens instead of
            // composing.
            if (GetCostMoney(compoundCount) > RoleDataCenter.roleInfoData.roleResBean.gold)
            {
                UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel",  0,  EItemType.Silver);
                return;
            }
            this.compoundEffect.Stop(false);
            this.compoundEffect.Play();
            this.zhezhao.SetActive(true);
            this.zhezhao2.SetActive(true);
            // The request goes out after a one second delay; the zhezhao objects stay active until
            // UpdateEquipCompoundInfo gets a payload.
            Invoke("SendToServer", 1.0f);
        }
        else
        {
            // With nothing chosen, one tip is shown when nothing can be made and another when the
            // player picked 0.
            if (maxCompoundCount == 0)
            {
                UIPopTipsManager.PopText(StormLocalization.Get("EquipmentBuildPanel_tips"),true);
            }
            else
            {
                UIPopTipsManager.PopText(StormLocalization.Get("EquipmentBuildPanel_buildtips"),true);
            }
        }
    }


    private void SendToServer()
    {
        // Sends the original's id, not the evolved id, together with the chosen count.
        EquipCGMessage.CG_Compose_Equip(currentEquip.equipTemplateVO.originalID, compoundCount, true);
    }

    private void SetGridItemInfo(int equipId)
    {
        // Shows the red point on the first grid item whose equipId matches.
        foreach (GameObject item in equipGrid.itemObjList)
        {
            UICompoundEquipDetail detail = item.GetComponent<UICompoundEquipDetail>();
            if (detail.bagSlotInfo.equipId == equipId)
            {
                detail.SetRedPoint();
                break;
            }
        }
    }

    #endregion

    //左原始装备点击
    public void OnOriginalIconClick()
    {
        // The detail panel receives a new EquipDataInfo carrying only the original's template.
        EquipDataInfo info = new EquipDataInfo();
        info.equipTemplateVO = EquipTemplateVODataCenter.GetTemplateVO(currentEquip.equipTemplateVO.originalID);
        UIPanelManagerGlobal.instance.OpenPanel("Global/EquipDetailPanel", info);
    }

    //左可进化装备点击
    public void OnEvolveIconClick()
    {
        EquipDataInfo info = new EquipDataInfo();
        info.equipTemplateVO = currentEquip.equipTemplateVO;
        UIPanelManagerGlobal.instance.OpenPanel("Global/EquipDetailPanel", info);
    }

    public int GetEquipCount(int equipId)
    {
        // Returns 0 both for ids not in the compound list and for unowned ones.
        foreach (EquipCompoundInfo equip in equipCompoundList)
        {
            if (equip.equipId == equipId)
            {
                return equip.equipCount;
            }
        }

        return 0;
    }

    public EquipCompoundInfo GetEquipInfo(int equipId)
    {
        // Returns null when the id is not in the compound list.
        foreach (EquipCompoundInfo equip in equipCompoundList)
        {
            if (equip.equipId == equipId)
            {
                return equip;
            }
        }

        return null;
    }

    public void OnEmHelpBtnClicked()
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("Help_EquipmentBuildPanel"));
    }
}
