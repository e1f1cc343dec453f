/*
 * Drives the equipment refining screen. It shows one refinable equipment at a time, with its four
 * refine attributes and the refine costs in one of three cost modes. Once the attributes are full,
 * it also shows the materials for promoting to the next stage. Opening registers callbacks with
 * DynamicDataCenter, so each refresh of refine, bag or player data rebuilds the view through
 * UpdateShowEquipUI, SelectedEquipItemData and SetRefineAttInfo. Those methods cache templates,
 * counts and flags in fields that the button handlers read later. Refine, confirm and promotion
 * requests go out through EquipCGMessage, and an auto-refine mode driven from Update sends one
 * request after each data refresh.
 */
using UnityEngine; 
using System.Collections.Generic; 

public class UIEquipRefiningPanel : MonoBehaviour {
    #region private data
    /// <summary>
    /// Set in OnTabSelected as the tab index plus one; Refine uses it to pick which of
    /// consumeTempVO1..3 to check.
    /// </summary>
    private int curSelectType = 1; // 当前的洗炼的次数类型 
    /// <summary>
    /// Position of equipDataInfo in dataInfoList; List.IndexOf leaves it at -1 when the equipment
    /// is not in the list.
    /// </summary>
    private int curEquipIndex = -1;
    /// <summary>
    /// SetRefineTimes gives a label only to 1, 5 and 10; every cost label multiplies its per-refine
    /// amount by this value.
    /// </summary>
    private int refineTimes = 0; // 要洗炼几次
    private int promotionConsumeSelfNum = 0;  // 消耗进阶石材料 
    private int promotionAddConsumeNum = 0;
    /// <summary>
    /// Bag count of consumeTempVO1.itemID1, refreshed in UpdateEquipInfo; the stone checks for all
    /// three cost modes compare against this one count.
    /// </summary>
    private int ownRefineStoneNum = 0;         
    /// <summary>
    /// Owned count of the first promotion material, cached by SetConsumeMaterialItem and checked
    /// again in OnBtnUpLevelClicked.
    /// </summary>
    private long objConsumeMaterial1Count = 0;                                         

    /// <summary>
    /// Set in SetRefineAttHelpInfo; true only when each committed value has reached its
    /// stage-scaled limit.
    /// </summary>
    private bool refineAttIsFull = false;  // 四个洗炼属性全满 
    private bool refineAttIsUpHalf = false;   // 洗炼属性值大于属性值之和的一半

    /// <summary>
    /// equipFinishSuccinct holds the committed values and stage grade; the signs of the
    /// equipCurSuccinct values decide which buttons show and what auto refine sends.
    /// </summary>
    private EquipRefineInfo attData;
    private EquipDataInfo equipDataInfo;

    /// <summary>
    /// Replacement item for the promotion's equipment cost; set in SetConsumeSelfEquipUI and
    /// OnBtnUpLevelClicked, and read by OnPromotionSelfMaterialClicked.
    /// </summary>
    private CommonItemInfoBundle replaceUpItembundle;

    /// <summary>
    /// Cost templates for modes 1, 2 and 3. itemNum1 is the stone count per refine, and for modes 2
    /// and 3 itemNum2 is the gold or diamond amount. They are loaded once and kept across openings.
    /// </summary>
    private SuccinctIDTemplateVO consumeTempVO1;
    private SuccinctIDTemplateVO consumeTempVO2;
    private SuccinctIDTemplateVO consumeTempVO3;

    /// <summary>
    /// Filled in SetRefineAttInfo only on the path where attributes are full and a next stage
    /// exists; InitUI clears them.
    /// </summary>
    private PromotionTemplateVO promotionTempVO;
    private PromotionadditionTemplateVO promotionAddVO;

    /// <summary>
    /// Base limits limit1..4 and attribute types for this equipment; when it is null,
    /// SetRefineAttHelpInfo sets both flags false.
    /// </summary>
    private SuccinctTemplateVO succinctTempVO; 
    /// <summary>
    /// Advance templates for the current and next stage; they are used only to build the upgrade
    /// notice text.
    /// </summary>
    private advanceTemplateVO advanceTempDataNext;
    private advanceTemplateVO advanceTempDataCur;

    /// <summary>
    /// Refinable equipment, fetched and sorted again on every data refresh; the previous and next
    /// buttons walk this list.
    /// </summary>
    private List<EquipDataInfo> dataInfoList;

    /// <summary>
    /// Return values of refineAtts[i].SetData. Auto refine stops when all four are true and leaves
    /// out the true ones when weighing current values.
    /// </summary>
    private bool isValue1ReachMax = false;
    private bool isValue2ReachMax = false;
    private bool isValue3ReachMax = false;
    private bool isValue4ReachMax = false;

    #region 自动洗练
    /// <summary>
    /// Frames Update counts down after a refresh before the next auto step; with 2, AutoRefine runs
    /// on the second frame after isWaitingResult clears.
    /// </summary>
    private const int AUTO_REFINE_INTERVAL = 2;

    // 正在自动洗练
    private bool isAutoRefine = false;
    // 正在等待洗练结果
    private bool isWaitingResult = false;
    // 自动洗练自增时间计数
    private int autoRefineCounter = AUTO_REFINE_INTERVAL;
    // 自动洗练次数
    private int autoRefineTimes = 0;
    #endregion
    #endregion 

    #region public data 
    public EquipRefineSucessDlg refineSuccessDlg; // 洗练成功弹出框 
    public UILabel lblEquipAndHeroName;
    public GameObject btnPreEquip;
    public GameObject btnNextEquip;
    public UILabel lblCanContinueRefineLev;
    public UILabel lblCanLevelUpLev;
    public UITabCtrl tabCtrl;
    // 装备信息的UI
    // 装备图片 
    public UIImageCtrl equipImg;
    // 装备品阶 
    public UISprite equipQuality;
    // 强化等级
    public UILabel lblEnhanceLev;
    // 星级
    public UILabel lblStarLev;
    // 洗练数量
    public UILabel lblRefineTimes;
    //突破后的装备信息 
    // 装备图片 
    public UIImageCtrl equipAdvanceImg;
    // 装备品阶 
    public UISprite equipAdvanceQuality;

    public UILabel equipAdvanceEnhanceLvl;

    public UILabel equipAdvanceStarLvl;

    public UILabel equipAdvanceName;
    //突破完成后的装备信息
    // 装备图片 
    public UIImageCtrl equipFullImg;
    // 装备品阶 
    public UISprite equipFullQuality;

    public UILabel equipFullEnhanceLvl;

    public UILabel equipFullStarLvl;

    public UILabel equipFullName;

    // 升级材料消耗显示 
    // 持有洗练材料 
    public UILabel lblOwnRefineStoneNum;    
    // 消耗洗练材料
    public UILabel lblConsumeRefineStoneNum1;
    public UILabel lblConsumeRefineStoneNum2;  
    // 消耗银币
    public UILabel lblConsumeTongQian2;
    public UILabel lblConsumeRefineStoneNum3;
    // 消耗元宝
    public UILabel lblConsumeYuanBao3; 
    // 操作按钮 
    // 洗练按钮 
    public UIButton3 btnRefine; 
    // 操作按钮 
    // 保存洗练属性的按钮 
    public UIButton3 btnSaveRefineAtt; 

    // 自动洗炼
    public UIButton3 btnAutoRefine;
    /// <summary>
    /// Found inside btnAutoRefine on the first auto start; a cancel reaches AutoRefineEnd only when
    /// this is not null.
    /// </summary>
    private UILabel labelAutoRefine = null;

    // 洗练箭头
    public GameObject objChooseRefineArrowUp;
    public GameObject objChooseRefineArrowDown;

    // 进阶按钮
    public UIButton3 upLevelBtn;

    /// <summary>
    /// Grid holding the three promotion material slots, laid out again after slot visibility
    /// changes.
    /// </summary>
    public UIGrid needItemGrid;

    //进阶消耗第1种材料 
    public GameObject needItemObj1;
    public UIIconCtrl needItemCtrl1;
    public UILabel lblNeedItemCount1;

    //进阶消耗第2种材料 
    public GameObject needItemObj2;
    public UIIconCtrl needItemCtrl2;
    public UILabel lblNeedItemCount2;

    //进阶消耗第3种材料 
    public GameObject needItemObj3;
    public UIIconCtrl needItemCtrl3;
    public UILabel lblNeedItemCount3;

    // panel 
    // 洗练次数选择面板 
    public GameObject objChooseRefineTimes;
    // 洗练属性列表 
    public List<ItemEquipRefiningAtt> refineAtts; // 保存四个装备洗练属性 
    // 洗练属性介绍 
    public GameObject objRefineAtt;
    // 洗练升级 
    public GameObject objRefineUpLevel;
    // 洗练已满
    public GameObject objFullLevel;
    // 洗练可以升级提示 
    public UILabel objRefineCanUpNotice; 
     // 洗练按钮 
    public UIEquipRefineTimeItem refine1TimesItem;
    public UIEquipRefineTimeItem refine5TimesItem;
    public UIEquipRefineTimeItem refine10TimesItem;
    public GameObject objectRefineBtn;
    #endregion 

    #region public function 
    /// <summary>
    /// Resets the UI, then picks the given equipment or a default, draws it and registers data
    /// callbacks. InitUI clears equipDataInfo, so the assignment below must come after it.
    /// </summary>
    public void OnOpen(EquipDataInfo equip = null) {

        InitUI(); 
        objChooseRefineTimes.SetActive(false);
        refineSuccessDlg.gameObject.SetActive(false);
        gameObject.SetActive(true);
        // With no argument, the first entry of BagDataCenter.GetEquipCanRefine is used.
        if (null == equip) {
            equip = BagDataCenter.GetEquipCanRefine()[0];
        }
        equipDataInfo = equip;
        if (null != equipDataInfo) {
            SelectedEquipItemData(equipDataInfo); // 选择向下之 
        }
        
        // Registers the three refresh callbacks; OnClose removes the same delegates.
        RequestDataFromDataCenter(true);

        // When FunctionOpenMgr.hideInReview is set, the refine button container stays hidden.
        if (FunctionOpenMgr.hideInReview) {
            objectRefineBtn.SetActive(false);
        }
        else {
            objectRefineBtn.SetActive(true);
        }
    }

    /// <summary>
    /// Hides the panel and unregisters the callbacks, so later data refreshes no longer redraw it.
    /// </summary>
    public void OnClose() {
        gameObject.SetActive(false); 
        RequestDataFromDataCenter(false);
    }

    // 初始化ui 
    private void InitUI() {
        // Each cost template is loaded only while its field is null, so the first load is kept
        // across openings.
        if (null == consumeTempVO1) {
            consumeTempVO1 = SuccinctIDTemplateVODataCenter.GetTemplateVO(1, true);
        }

        if (null == consumeTempVO2) {
            consumeTempVO2 = SuccinctIDTemplateVODataCenter.GetTemplateVO(2, true);
        }

        if (null == consumeTempVO3) {
            consumeTempVO3 = SuccinctIDTemplateVODataCenter.GetTemplateVO(3, true);
        }

        // Clears per-equipment state so nothing from an earlier opening shows before the new
        // equipment is drawn.
        this.attData = null;
        this.equipDataInfo = null;

        this.succinctTempVO = null;

        this.promotionTempVO = null;
        this.promotionAddVO = null;


        this.ownRefineStoneNum = 0;

        // Resets to one refine in cost mode 1, matching tab 0 selected below. ownRefineStoneNum is
        // 0 at this point, so any nonzero stone cost shows red until UpdateEquipInfo fills the
        // count.
        SetRefineTimes(1);
        this.curSelectType = 1;

        this.tabCtrl.SelectTab(0);
        this.objRefineAtt.SetActive(true);
        this.objFullLevel.SetActive(false);
        this.objRefineUpLevel.SetActive(false);

        foreach (ItemEquipRefiningAtt attItem in this.refineAtts) {
            attItem.gameObject.SetActive(false);
        }

        this.equipImg.gameObject.SetActive(false);
        this.lblStarLev.text = "0";

        this.btnSaveRefineAtt.gameObject.SetActive(false);
        this.btnRefine.gameObject.SetActive(true);

        // The auto-refine button is shown only when Main.myIcon equals 1.
        btnAutoRefine.gameObject.SetActive(Main.myIcon == 1);
    }


    /// <summary>
    /// Shows the success dialog filled with the refine data passed in.
    /// </summary>
    public void OrnamentRefineUped(EquipRefineInfo newData) {
        refineSuccessDlg.SetData(newData);
        refineSuccessDlg.gameObject.SetActive(true);
    }

    // 点击上一件装备按钮 
    public void OnPreEquipBtnClicked() {

        // Steps back one entry and redraws; at index 0 or -1 nothing happens.
        if (curEquipIndex > 0) {
            curEquipIndex -= 1;

            this.equipDataInfo = dataInfoList[curEquipIndex];

            UpdateChangeEquipButtonState();
            UpdateShowEquipUI();
        }
    }


    // 点击下一件装备按钮 
    public void OnNextEquipBtnClicked() {

        // Steps forward unless already on the last entry; for an empty list Count - 1 is -1, so
        // nothing happens.
        if (curEquipIndex < dataInfoList.Count - 1) {

            curEquipIndex += 1;

            this.equipDataInfo = dataInfoList[curEquipIndex];


            UpdateChangeEquipButtonState();
            UpdateShowEquipUI();
        }
    }

    /// <summary>
    /// An arrow shows only when an entry exists on that side. With index -1 the previous arrow
    /// hides, and the next arrow shows whenever the list is not empty.
    /// </summary>
    private void UpdateChangeEquipButtonState() {
        this.btnPreEquip.gameObject.SetActive(curEquipIndex > 0);
        this.btnNextEquip.gameObject.SetActive(curEquipIndex < dataInfoList.Count - 1);
    }


    // 关闭洗练次数选择面板 
    public void CloseRefineTimesPanel() {
        this.objChooseRefineTimes.SetActive(false);
    }


    // 设置洗练次数 
    private void SetRefineTimes(int times) {
        // Stores the count and sets the label for 1, 5 or 10 (other values keep the old text),
        // then recomputes the costs of every mode.
        this.refineTimes = times; 
        if (1 == times) {
            this.lblRefineTimes.text = StormLocalization.Get("EquipRefine_Use_OneTimes");
        }
        else if (5 == times) {
            this.lblRefineTimes.text = StormLocalization.Get("EquipRefine_Use_FiveTimes");
        }
        else if (10 == times) {
            this.lblRefineTimes.text = StormLocalization.Get("EquipRefine_Use_TenTimes");
        }

        if (null != this.consumeTempVO1) {
            // Cost is the per-refine amount times refineTimes: itemNum1 of 2 with 5 refines shows
            // 10, in red when fewer than 10 stones are held.
            this.lblConsumeRefineStoneNum1.text = (this.consumeTempVO1.itemNum1 * this.refineTimes).ToString();
            this.lblConsumeRefineStoneNum1.color = this.ownRefineStoneNum < (this.consumeTempVO1.itemNum1 * this.refineTimes) ? Color.red : Color.green;
        }

        if (null != this.consumeTempVO2) {
            this.lblConsumeRefineStoneNum2.text = (this.consumeTempVO2.itemNum1 * this.refineTimes).ToString();
            this.lblConsumeRefineStoneNum2.color = this.ownRefineStoneNum < (this.consumeTempVO2.itemNum1 * this.refineTimes) ? Color.red : Color.green;

            this.lblConsumeTongQian2.text = (this.consumeTempVO2.itemNum2 * this.refineTimes).ToString();
            // Mode 2 compares its second amount against the player's gold.
            this.lblConsumeTongQian2.color = RoleDataCenter.roleInfoData.roleResBean.gold < (this.consumeTempVO2.itemNum2 * this.refineTimes) ? Color.red : Color.green;
        }

        if (null != this.consumeTempVO3) {
            this.lblConsumeRefineStoneNum3.text = (this.consumeTempVO3.itemNum1 * this.refineTimes).ToString();
            this.lblConsumeRefineStoneNum3.color = this.ownRefineStoneNum < (this.consumeTempVO3.itemNum1 * this.refineTimes) ? Color.red : Color.green;

           
            this.lblConsumeYuanBao3.text = (this.consumeTempVO3.itemNum2 * this.refineTimes).ToString();
            // Mode 3 compares its second amount against the player's diamonds.
            this.lblConsumeYuanBao3.color = RoleDataCenter.roleInfoData.roleResBean.diamond < (this.consumeTempVO3.itemNum2 * this.refineTimes) ? Color.red : Color.green;
        }
    }

    // 向数据中心请求数据 
    private void RequestDataFromDataCenter(bool active) {
        if (active) {
            // Refine data and bag data both redraw the whole equipment view; player data only
            // refreshes the VIP hints and cost colours.
            DynamicDataCenter.RequestData(EmDataType.EQUIP_REFINE_DATA, UpdateShowEquipUI, true);
            // 装备背包数据 
            DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, UpdateShowEquipUI, true);
            // 角色数据 
            DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, UpdatePlayerMoneyInfo, true);
        }
        else {
            DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_REFINE_DATA, UpdateShowEquipUI);
            DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, UpdateShowEquipUI);
            DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, UpdatePlayerMoneyInfo);
        }
    }

    /// <summary>
    /// Rebuilds the sorted list, finds the current equipment in it again, then redraws the
    /// equipment and its costs. Clearing isWaitingResult and resetting the counter at the end lets
    /// Update send the next auto-refine step after each refresh.
    /// </summary>
    private void UpdateShowEquipUI(params object[] objs) {

        dataInfoList = BagDataCenter.GetEquipCanRefine();
        // Sort keys are updated before sorting so EquipBagListSortFunc compares current values.
        foreach (EquipDataInfo t in dataInfoList) {
            t.UpdateSortValue();
        }
        dataInfoList.Sort(EquipDataInfo.EquipBagListSortFunc);
        curEquipIndex = dataInfoList.IndexOf(equipDataInfo);
        UpdateChangeEquipButtonState();

        this.SelectedEquipItemData(this.equipDataInfo);
        this.UpdateEquipInfo(); 
        this.UpdatePlayerMoneyInfo();

        this.isWaitingResult = false;
        this.autoRefineCounter = AUTO_REFINE_INTERVAL;
    }

    // 更新UI 显示 
    private void UpdateEquipInfo() {
        // 更新当前持有洗练材料 
        if (null != this.consumeTempVO1) {
            // The stone count comes from mode 1's item id and is reused for the checks of modes 2
            // and 3.
            this.ownRefineStoneNum = BagDataCenter.GetItemNumByID(this.consumeTempVO1.itemID1);
        }
        this.lblOwnRefineStoneNum.text = this.ownRefineStoneNum.ToString();

        // Re-applies the current refine count so the cost colours follow the new stone count.
        SetRefineTimes(this.refineTimes);
    }

    /// <summary>
    /// Player-data callback: refreshes the VIP hints and the cost colours that depend on gold and
    /// diamonds.
    /// </summary>
    private void UpdatePlayerMoneyInfo(params object[] objs) {
        SetVipRelatedInfo();
        SetRefineTimes(this.refineTimes);
    }

    // 设置VIP相关信息
    private void SetVipRelatedInfo() {
        // A single refine is shown as needing VIP level 0.
        this.refine1TimesItem.SetInfo(0);

        VipPrivilegeTemplateVO tmpVO = null;
        // Finds the lowest vipLv whose row allows 5 refines; if rows with vipLv 3 and 5 are both
        // flagged, the result is 3. With no flagged row, the item keeps its previous info.
        foreach (VipPrivilegeTemplateVO vo in VipPrivilegeTemplateVODataCenter.instance.array) {
            // 可以洗炼五次的最低VIP等级
            if (vo.times5 == 1) {
                if (tmpVO == null || (tmpVO != null && vo.vipLv < tmpVO.vipLv)) {
                    tmpVO = vo;
                }
            }
        }
        if (tmpVO != null) {
            this.refine5TimesItem.SetInfo(tmpVO.vipLv);
        }

        tmpVO = null;
        // Same search for the lowest VIP level that allows 10 refines.
        foreach (VipPrivilegeTemplateVO vo in VipPrivilegeTemplateVODataCenter.instance.array) {
            // 可以洗炼十次的最低VIP等级
            if (vo.times10 == 1) {
                if (tmpVO == null || (tmpVO != null && vo.vipLv < tmpVO.vipLv)) {
                    tmpVO = vo;
                }
            }
        }
        if (tmpVO != null) {
            this.refine10TimesItem.SetInfo(tmpVO.vipLv);
        }



    }

    // 选择了装备背包中的道具 
    private void SelectedEquipItemData(EquipDataInfo data) {
        // Stores the equipment. Only when it has bag info does this build the name label and
        // redraw the refine attributes.
        this.equipDataInfo = data;
        if (null != data && null != data.equipBagInfo) {
            // Equipment worn by a hero found by heroKey gets that hero's name appended in
            // brackets, in the grade-0 colour.
            HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(data.equipBagInfo.heroKey);
            if (null != heroData) {
                // The colour prefix comes from the equipment grade, and [-] ends the colour in
                // NGUI label markup.
                lblEquipAndHeroName.text = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(this.equipDataInfo.equipTemplateVO.grade),
                    StormLocalization.Get(this.equipDataInfo.equipTemplateVO.nameID)) +
                    string.Format("{0}({1})[-]", MUtils.GetHeroQualityColor(0), StormLocalization.Get(heroData.heroTmpl.nameType));
                // The same name text is copied to the advance and full previews.
                equipFullName.text = lblEquipAndHeroName.text;
                equipAdvanceName.text = lblEquipAndHeroName.text;
            }
            else {
                lblEquipAndHeroName.text = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(this.equipDataInfo.equipTemplateVO.grade),
                    StormLocalization.Get(this.equipDataInfo.equipTemplateVO.nameID));
                equipFullName.text = lblEquipAndHeroName.text;
                equipAdvanceName.text = lblEquipAndHeroName.text;
            }
            SetRefineAttInfo(data.equipBagInfo.key); 
        }
    }

    // 设置洗练属性信息 
    private void SetRefineAttInfo(long key) {
        // 装备洗练属性        
        this.attData = BagDataCenter.GetEquipRefineInfoByKey(key);
        // Nothing is drawn unless both the committed and the current refine values exist.
        if (null != this.attData && null != this.attData.equipFinishSuccinct 
            && null != this.attData.equipCurSuccinct) {

            this.equipImg.gameObject.SetActive(true);
            equipImg.SetImage(this.equipDataInfo.equipTemplateVO.piture);
            equipAdvanceImg.SetImage(this.equipDataInfo.equipTemplateVO.piture);
            equipFullImg.SetImage(this.equipDataInfo.equipTemplateVO.piture);
            
            // The level, quality and star texts are copied to the advance and full previews as
            // well.
            lblEnhanceLev.text = string.Format("Lv.{0}", this.equipDataInfo.equipBagInfo.lv);
            equipFullEnhanceLvl.text = lblEnhanceLev.text;
            equipAdvanceEnhanceLvl.text = lblEnhanceLev.text;
            // The quality frame changes only for grades above 0; isGold == 1 picks the gold
            // variant.
            if (this.equipDataInfo.equipTemplateVO.grade > 0 && null != equipQuality) {
                equipQuality.spriteName = MUtils.GetQualityBgName(this.equipDataInfo.equipTemplateVO.grade, (this.equipDataInfo.equipTemplateVO.isGold == 1));
                equipFullQuality.spriteName = equipQuality.spriteName;
                equipAdvanceQuality.spriteName = equipQuality.spriteName;
            }
                       
            // The stars show the committed refine stage grade.
            lblStarLev.text = this.attData.equipFinishSuccinct.grade.ToString();
            equipFullStarLvl.text = lblStarLev.text;
            equipAdvanceStarLvl.text = lblStarLev.text;
            

            this.succinctTempVO = SuccinctTemplateVODataCenter.GetTemplateVO(this.equipDataInfo.equipTemplateVO.equipID, false);
            if (null != this.succinctTempVO) {
                // 洗练属性 
                bool isAllZero = attData.equipCurSuccinct.value1 == 0 && attData.equipCurSuccinct.value2 == 0 && attData.equipCurSuccinct.value3 == 0 && attData.equipCurSuccinct.value4 == 0;        

                // Each row returns whether its attribute is at max; these flags drive the refine
                // button below and auto refine.
                this.isValue1ReachMax = this.refineAtts[0].SetData(this.succinctTempVO.succinct1,
                                                            this.attData.equipFinishSuccinct.curValue1, this.succinctTempVO.limit1,
                                                            this.attData.equipCurSuccinct.value1, this.attData.equipFinishSuccinct.grade, isAllZero);
                this.isValue2ReachMax = this.refineAtts[1].SetData(this.succinctTempVO.succinct2,
                                                            this.attData.equipFinishSuccinct.curValue2, this.succinctTempVO.limit2,
                                                            this.attData.equipCurSuccinct.value2, this.attData.equipFinishSuccinct.grade, isAllZero);
                this.isValue3ReachMax = this.refineAtts[2].SetData(this.succinctTempVO.succinct3,
                                                            this.attData.equipFinishSuccinct.curValue3, this.succinctTempVO.limit3,
                                                            this.attData.equipCurSuccinct.value3, this.attData.equipFinishSuccinct.grade, isAllZero);
                this.isValue4ReachMax = this.refineAtts[3].SetData(this.succinctTempVO.succinct4,
                                                            this.attData.equipFinishSuccinct.curValue4, this.succinctTempVO.limit4,
                                                            this.attData.equipCurSuccinct.value4, this.attData.equipFinishSuccinct.grade, isAllZero);
            }

            // The save button shows when any current value is above zero.
            this.btnSaveRefineAtt.gameObject.SetActive((this.attData.equipCurSuccinct.value1 > 0)
                                                        || (this.attData.equipCurSuccinct.value2 > 0)
                                                        || (this.attData.equipCurSuccinct.value3 > 0)
                                                        || (this.attData.equipCurSuccinct.value4 > 0));

            if (this.attData.equipCurSuccinct.value1 == 0
                    && this.attData.equipCurSuccinct.value2 == 0
                    && this.attData.equipCurSuccinct.value3 == 0
                    && this.attData.equipCurSuccinct.value4 == 0) {
                //没有属性都为0的话,可以洗练
                this.btnRefine.gameObject.SetActive(true);
            }
            else {
                // When any current value is nonzero, refine stays visible only if some attribute
                // has a negative current value and is not yet at max. For example, value1 of -3
                // with isValue1ReachMax false keeps the button visible.
                this.btnRefine.gameObject.SetActive(this.attData.equipCurSuccinct.value1 < 0 && !isValue1ReachMax ||
                                                    this.attData.equipCurSuccinct.value2 < 0 && !isValue2ReachMax ||
                                                    this.attData.equipCurSuccinct.value3 < 0 && !isValue3ReachMax ||
                                                    this.attData.equipCurSuccinct.value4 < 0 && !isValue4ReachMax);

            }
            // Must run before the branches below, because it sets refineAttIsFull and
            // refineAttIsUpHalf and may disable btnRefine because of role level.
            SetRefineAttHelpInfo();

            if (this.refineAttIsFull) {

                // 洗练属性已满         
                this.objRefineAtt.SetActive(false);

                // 可以继续升级了. 
                if (RefineHaveNextLevel()) {
                    // RefineHaveNextLevel is true for any grade below 5, and it also enables or
                    // disables upLevelBtn depending on role level.
                    this.objFullLevel.SetActive(false);
                    this.objRefineUpLevel.SetActive(true);

                    // Templates for grade + 1 feed the three material slots. The three Set methods
                    // below also cache the counts that OnBtnUpLevelClicked checks, and the grid is
                    // laid out last.
                    promotionTempVO = StaticDataCenter.GetPromotionTempVOByGradeAndStage(equipDataInfo.equipTemplateVO.grade
                        , attData.equipFinishSuccinct.grade + 1
                        , equipDataInfo.equipTemplateVO.isGold);
                    promotionAddVO = StaticDataCenter.GetPromotionAddVOByEqupId(equipDataInfo.equipTemplateVO.equipID, attData.equipFinishSuccinct.grade + 1);
                    SetConsumeMaterialItem();
                    SetConsumeSelfEquipUI();
                    SetConsumeSelfOtherEquip();
                    SetMaterialPos();
                    // 展示上一级洗练属性是否可以替换 
                    if (this.refineAttIsUpHalf) {
                        string desc = StormLocalization.Get("EquipRefine_RefineFourAtt_CanUpLevel");
                        this.advanceTempDataCur = StaticDataCenter.GetAdvanceTemplateVO(this.equipDataInfo.equipBagInfo.equipId, this.attData.equipFinishSuccinct.grade);
                        this.advanceTempDataNext = StaticDataCenter.GetAdvanceTemplateVO(this.equipDataInfo.equipBagInfo.equipId, this.attData.equipFinishSuccinct.grade + 1);
                        // The attribute type comes from the current stage's advance template, then
                        // the next stage's, else 0. The gain is next value minus current value,
                        // shown divided by 100 as a float: 1500 - 1000 = 500 shows 5.
                        int attType = (null != this.advanceTempDataCur) ? this.advanceTempDataCur.succinct
                            : ((null != this.advanceTempDataNext) ? this.advanceTempDataNext.succinct : 0);
                        int value = ((null != this.advanceTempDataNext) ? this.advanceTempDataNext.value : 0)
                            - ((null != this.advanceTempDataCur) ? this.advanceTempDataCur.value : 0);
                        desc += string.Format(StormLocalization.Get("EquipRefine_RefineFourAtt_CanUpLevel_AddAtt"),
                            StormLocalization.Get("EquipRefineType" + attType.ToString()), value / 100.0f);
                        this.objRefineCanUpNotice.text = desc;
                    }
                    this.objRefineCanUpNotice.gameObject.SetActive(this.refineAttIsUpHalf);
                }
                else {
                    this.objFullLevel.SetActive(true);
                    this.objRefineUpLevel.SetActive(false);
                    this.objRefineCanUpNotice.gameObject.SetActive(false);
                }
            }
            else {

                // 洗练属性未满 
                if (this.RefineHaveNextLevel() || (this.attData.equipFinishSuccinct.grade == 5)) {
                    this.objRefineAtt.SetActive(true);
                    this.objFullLevel.SetActive(false);
                    this.objRefineUpLevel.SetActive(false);


                    // No notice at grade 5. Here value / 100 is integer division, so a gain of 550
                    // shows 5.
                    if (this.refineAttIsUpHalf && (this.attData.equipFinishSuccinct.grade != 5)) {
                        string desc = StormLocalization.Get("EquipRefine_RefineFourAtt_CanUpLevel");
                        this.advanceTempDataCur = StaticDataCenter.GetAdvanceTemplateVO(this.equipDataInfo.equipBagInfo.equipId, this.attData.equipFinishSuccinct.grade);
                        this.advanceTempDataNext = StaticDataCenter.GetAdvanceTemplateVO(this.equipDataInfo.equipBagInfo.equipId, this.attData.equipFinishSuccinct.grade + 1);
                        int attType = (null != this.advanceTempDataCur) ? this.advanceTempDataCur.succinct
                            : ((null != this.advanceTempDataNext) ? this.advanceTempDataNext.succinct : 0);
                        int value = ((null != this.advanceTempDataNext) ? this.advanceTempDataNext.value : 0)
                            - ((null != this.advanceTempDataCur) ? this.advanceTempDataCur.value : 0);
                        desc += string.Format(StormLocalization.Get("EquipRefine_RefineFourAtt_CanUpLevel_AddAtt"),
                            StormLocalization.Get("EquipRefineType" + attType.ToString()), (value / 100));
                        this.objRefineCanUpNotice.text = desc;
                    }
                    this.objRefineCanUpNotice.gameObject.SetActive(this.refineAttIsUpHalf && (this.attData.equipFinishSuccinct.grade != 5));
                }
                else {

                    // 不可以再升级了 
                    this.objRefineAtt.SetActive(false);
                    this.objFullLevel.SetActive(true);
                    this.objRefineUpLevel.SetActive(false);
                    this.objRefineCanUpNotice.gameObject.SetActive(false);
                }
            }
        }
    }

    // 设置进阶消耗材料 
    private void SetConsumeMaterialItem() {

        // A required count below 1 hides slot 1 and leaves objConsumeMaterial1Count at its
        // previous value.
        if (null != this.promotionTempVO) {
            int materialType = this.promotionTempVO.itmeType1; 
            int materialTypeId = this.promotionTempVO.itmeID1; 
            int materialNum = this.promotionTempVO.itmeNum1;
            if (materialNum < 1) {
                this.needItemObj1.SetActive(false);
                return;
            }
            needItemObj1.SetActive(true);
            CommonItemInfoBundle bundle = MaterialOriginPanel.GetCommonItemInfo(materialType, materialTypeId);
            this.objConsumeMaterial1Count = bundle.ownCount;
            this.needItemCtrl1.SetInfo(bundle.itemID, bundle.itemType);
            // Shows owned/required, red when short and green otherwise; 3 held of 5 needed shows
            // 3/5 in red.
            this.lblNeedItemCount1.text = this.objConsumeMaterial1Count < materialNum ?
            string.Format("{0}/{1}", "[ff0000]" + objConsumeMaterial1Count + "[-]", materialNum) :
            string.Format("{0}/{1}", "[00ff00]" + objConsumeMaterial1Count + "[-]", materialNum);
        }
    }

    // 设置进阶消耗自身装备显示 
    private void SetConsumeSelfEquipUI() {
        // Slot 2 starts hidden and shows only when the promotion needs copies of this equipment.
        this.needItemObj2.SetActive(false);
        if ((null != this.equipDataInfo) && (null != equipDataInfo.equipTemplateVO) && (null != promotionTempVO)) {
            // 消耗装备显示			
            this.promotionConsumeSelfNum = BagDataCenter.GetNoRefineAndStrengthEquipCountByID(equipDataInfo.equipTemplateVO.equipID);

            // 进阶替代装备显示 
            this.replaceUpItembundle = MaterialOriginPanel.GetCommonItemInfo(promotionTempVO.replaceItemType, promotionTempVO.replaceItemID);
            long selfReplaceConsumeNum = this.replaceUpItembundle.ownCount;

            if (promotionTempVO.equipNum > 0) {
                needItemObj2.SetActive(true);
                // The replacement item is shown only when own copies fall short and enough
                // replacements are held. Otherwise the equipment itself is shown, which includes
                // the case where both are short.
                if ((this.promotionConsumeSelfNum < promotionTempVO.equipNum) && (selfReplaceConsumeNum >= promotionTempVO.replaceItemNum)) {
                    this.needItemCtrl2.SetInfo(promotionTempVO.replaceItemID, (int)EItemType.NormalItem);
                    string ownCountStr = selfReplaceConsumeNum < this.promotionTempVO.replaceItemNum ? "[ff0000]" + selfReplaceConsumeNum + "[-]" : "[00ff00]" + selfReplaceConsumeNum + "[-]";
                    this.lblNeedItemCount2.text = string.Format("{0}/{1}", ownCountStr, this.promotionTempVO.replaceItemNum);
                }
                else {
                    this.needItemCtrl2.SetInfo(equipDataInfo.equipTemplateVO.equipID, (int)EItemType.EquipmentAndDebris);
                    string ownCountStr = this.promotionConsumeSelfNum < this.promotionTempVO.equipNum ? "[ff0000]" + promotionConsumeSelfNum + "[-]" : "[00ff00]" + promotionConsumeSelfNum + "[-]";
                    this.lblNeedItemCount2.text = string.Format("{0}/{1}", ownCountStr, this.promotionTempVO.equipNum);
                }
            }
        }
    }

    // 设置进阶消耗附加装备显示 
    private void SetConsumeSelfOtherEquip() {
        // Slot 3 is for the additional item and shows only when promotionAddVO asks for more than
        // 0.
        this.needItemObj3.SetActive(false);
        if ((null != this.equipDataInfo) && (null != equipDataInfo.equipTemplateVO)
            && (null != this.promotionAddVO)) {
            int consumeNum = this.promotionAddVO.additionItemNum;
            if (consumeNum > 0) {
                EquipTemplateVO vo = StaticDataCenter.GetEquipTemplateVO(this.promotionAddVO.additionItemID);
                // Type 9 items show the equip id from the equip template, other types the raw id;
                // the owned count comes from vo when that template exists, else from the bag item count.
                int itemId = (9 == this.promotionAddVO.additioItemType && null != vo) ? vo.equipID : this.promotionAddVO.additionItemID;
                this.needItemCtrl3.SetInfo(itemId, this.promotionAddVO.additioItemType);
                // Cached for the third check in OnBtnUpLevelClicked.
                this.promotionAddConsumeNum = (null != vo) ? BagDataCenter.GetNoRefineAndStrengthEquipCountByID(vo.equipID)
                    : BagDataCenter.GetItemNumByID(this.promotionAddVO.additionItemID);
                this.lblNeedItemCount3.text = this.promotionAddConsumeNum < consumeNum ?
                    string.Format("{0}/{1}", "[ff0000]" + this.promotionAddConsumeNum + "[-]", consumeNum)
                     : string.Format("{0}/{1}", "[00ff00]" + this.promotionAddConsumeNum + "[-]", consumeNum);
                this.needItemObj3.SetActive(true);
            }
        }
    }

    // 设置自动布局的位置 
    private void SetMaterialPos() {
        // Lays the grid out again after the slots were shown or hidden.
        if (null != this.needItemGrid) {
            this.needItemGrid.Reposition();
        }
    }

    /// <summary>
    /// Counts frames only while auto refine is on and no result is pending. UpdateShowEquipUI
    /// resets the counter and clears the wait, so one step follows each refresh.
    /// </summary>
    void Update() {
        if (isAutoRefine && !isWaitingResult) {
            autoRefineCounter--;
            if (autoRefineCounter <= 0) {
                AutoRefine();
            }
        }
    }

    // 自动洗练
    public void OnBtnAutoRefine() {
        // Does nothing without a selected equipment that has bag info.
        if (equipDataInfo == null || equipDataInfo.equipBagInfo == null) {
            return;
        }
        // Toggles the mode. A start while a result is pending only leaves the flag on and lets
        // Update carry on after the refresh, without changing the button text.
        this.isAutoRefine = !this.isAutoRefine;
        if (this.isAutoRefine) {
            // 开始自动
            if (this.isWaitingResult) {
                // 等待洗炼结果
                return;
            }
            labelAutoRefine = btnAutoRefine.GetComponentInChildren<UILabel>();
            if (labelAutoRefine != null) {
                labelAutoRefine.text = StormLocalization.Get("Id_General_Cancel");
            }
            // Set before the request so Update cannot send a second step. A failed Refine, caused
            // by missing costs or equipment, ends auto mode at once.
            isWaitingResult = true;
            bool isSuccess = Refine();
            if (isSuccess) {
                // Counts refine requests sent; AutoRefineEnd reports this count times refineTimes.
                autoRefineTimes = 1;
            }
            else {
                AutoRefineEnd();
            }
        }
        else {
            // 取消自动
            if (labelAutoRefine != null) {
                // isAutoRefine is already false from the toggle; the end tip and flag reset run
                // only if the label was found on an earlier start.
                AutoRefineEnd();
            }
        }
    }

    /// <summary>
    /// Restores the button text, shows the total as autoRefineTimes x refineTimes in a tip, and
    /// clears both flags so Update stops.
    /// </summary>
    private void AutoRefineEnd() {
        if (labelAutoRefine != null) {
            labelAutoRefine.text = "自动";
        }
        string str = string.Format("自动洗练共{0}x{1}次", autoRefineTimes, refineTimes);
        Debug.Log(str);
        UIPopTipsManager.PopText(str, false);
        isAutoRefine = false;
        isWaitingResult = false;
    }

    /// <summary>
    /// One auto step after each refresh: it stops when all four attributes are at max, confirms
    /// when the open current values weigh positive, and otherwise refines again.
    /// </summary>
    private void AutoRefine() {
        float value = 0f;
        // 满足条件则停止自动洗练
        if (isValue1ReachMax && isValue2ReachMax && isValue3ReachMax && isValue4ReachMax) {
            AutoRefineEnd();
            return;
        }
        // 任一属性可洗练
        if (!isValue1ReachMax) {
            value += attData.equipCurSuccinct.value1;
            value *= 100;
        }
        if (!isValue2ReachMax) {
            value += attData.equipCurSuccinct.value2;
            value *= 100;
        }
        if (!isValue3ReachMax) {
            value += attData.equipCurSuccinct.value3;
            value *= 100;
        }
        if (!isValue4ReachMax) {
            value += attData.equipCurSuccinct.value4;
        }
        // 有替换属性
        if (value > 0) {
            isWaitingResult = true;
            // Sends the confirm with false, while RefineReplace passes true; the next refresh
            // triggers the following step.
            EquipCGMessage.CG_SuccinctConfirm_Equip(equipDataInfo.equipBagInfo.key, false);
        }
        else {
            isWaitingResult = true;
            // Each refine request sent adds one to the auto count; a false result ends auto mode.
            bool isSuccess = Refine();
            if (isSuccess) {
                autoRefineTimes++;
            }
            else {
                AutoRefineEnd();
            }
        }
    }

    // 点击洗练按钮 
    public void OnBtnRefineClicked() {
        // Closes the count chooser first; a manual refine is ignored during auto mode.
        OnBtnCloseChooseRefineClicked(); 
        if (isAutoRefine) {
            return;
        }
        Refine();
    }

    // 洗炼
    private bool Refine() {
        // Checks the chosen mode's costs against holdings. When something is short it opens
        // MaterialOriginPanel for that item and returns false. It returns true only after a refine
        // request is sent, whose last argument is false during auto mode.
        if (equipDataInfo != null && equipDataInfo.equipBagInfo != null) {
            switch (curSelectType) {
                case 1:
                    // Mode 1 needs only stones.
                    if (this.ownRefineStoneNum < (this.consumeTempVO1.itemNum1 * this.refineTimes)) {
                        ItemTemplateVO itemTemplateVO = ItemTemplateVODataCenter.GetTemplateVO(this.consumeTempVO1.itemID1, true);
                        if (null != itemTemplateVO) {
                            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", itemTemplateVO.itmeID, this.consumeTempVO1.itemType1);
                        }
                        else {
                            Debug.LogError("itemID not exists,   id=" + this.consumeTempVO1.itemID1);
                        }
                    }
                    else {
                        EquipCGMessage.CG_Succinct_Equip(equipDataInfo.equipBagInfo.key, curSelectType, this.refineTimes, !isAutoRefine);
                        return true;
                    }
                    break;
                case 2:
                    // Mode 2 checks gold first, then stones.
                    if (RoleDataCenter.roleInfoData.roleResBean.gold < (this.consumeTempVO2.itemNum2 * this.refineTimes)) {
                        UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, EItemType.Silver);
                    }
                    else if (this.ownRefineStoneNum < (this.consumeTempVO2.itemNum1 * this.refineTimes)) {
                        ItemTemplateVO vo = ItemTemplateVODataCenter.GetTemplateVO(this.consumeTempVO2.itemID1, true);
                        if (null != vo) {
                            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", vo.itmeID, this.consumeTempVO2.itemType1);
                        }
                        else {
                            Debug.LogError("itemID not exists,     id=" + this.consumeTempVO2.itemID1);
                        }
                    }
                    else {
                        DataEyeUtil.GetInstance().DataEyeCoinLost("EquipRefine", 2, this.consumeTempVO3.itemNum2 * this.refineTimes);
                        EquipCGMessage.CG_Succinct_Equip(equipDataInfo.equipBagInfo.key, curSelectType, this.refineTimes, !isAutoRefine);
                        return true;
                    }
                    break;
                case 3:
                    // Mode 3 checks diamonds first, then stones.
                    if (RoleDataCenter.roleInfoData.roleResBean.diamond < (this.consumeTempVO3.itemNum2 * this.refineTimes)) {
                        UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, EItemType.Diamond);
                    }
                    else if (this.ownRefineStoneNum < (this.consumeTempVO3.itemNum1 * this.refineTimes)) {
                        ItemTemplateVO vo = ItemTemplateVODataCenter.GetTemplateVO(this.consumeTempVO3.itemID1, true);
                        if (null != vo) {
                            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", vo.itmeID, this.consumeTempVO3.itemType1);
                        }
                        else {
                            Debug.LogError("itemID not exists,     id=" + this.consumeTempVO3.itemID1);
                        }
                    }
                    else {
                        // Records the diamond spend with DataEyeUtil before sending the request.
                        DataEyeUtil.GetInstance().DataEyeCoinLost("EquipRefine", 2, this.consumeTempVO3.itemNum2 * this.refineTimes);
                        EquipCGMessage.CG_Succinct_Equip(equipDataInfo.equipBagInfo.key, curSelectType, this.refineTimes, !isAutoRefine);
                        return true;
                    }
                    break;
            }
        }
        // No equipment, a shortage or a cost mode outside 1 to 3 returns false, which both
        // auto-refine callers treat as the end of auto mode.
        return false;
    }

    // 点击替换按钮 
    public void OnBtnReplaceClicked() {
        OnBtnCloseChooseRefineClicked();
        if (isAutoRefine) {
            return;
        }
        RefineReplace();
    }

    /// <summary>
    /// Plays the attributes' success animation, then sends the confirm with true for the shown
    /// equipment.
    /// </summary>
    private void RefineReplace() {
        if ((null != this.equipDataInfo) && (null != this.equipDataInfo.equipBagInfo)) {
            this.OnReplaceAttributeOK();
            EquipCGMessage.CG_SuccinctConfirm_Equip(this.equipDataInfo.equipBagInfo.key, true);
        }
    }

    // 进阶
    public void OnBtnUpLevelClicked() {
        // Needs a promotion template, which only the full-attribute path of SetRefineAttInfo sets.
        if ((null == this.promotionTempVO) || (null == this.equipDataInfo) || (null == this.equipDataInfo.equipBagInfo)) {
            return;
        }
        int materialType = this.promotionTempVO.itmeType1;
        int materialTypeId = this.promotionTempVO.itmeID1;
        int materialNum = this.promotionTempVO.itmeNum1;
        int replaceConsumeType = this.promotionTempVO.replaceItemType;
        int replaceTypeId = this.promotionTempVO.replaceItemID;
        int replaceNum = this.promotionTempVO.replaceItemNum;
        // The replacement count is read fresh here; the other counts come from the values cached
        // while drawing.
        this.replaceUpItembundle = MaterialOriginPanel.GetCommonItemInfo(replaceConsumeType, replaceTypeId);
        long selfReplaceConsumeNum = this.replaceUpItembundle.ownCount;
        // Checks run in this order: own copies (when replacements also fall short), then the first
        // material, then the additional item. The first shortage opens its source panel, and the
        // promotion request is sent only when none is found.
        if ((this.promotionConsumeSelfNum < this.promotionTempVO.equipNum) && (selfReplaceConsumeNum < replaceNum)) {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", equipDataInfo.equipBagInfo.equipId, EItemType.EquipmentAndDebris);
        }
        else if (this.objConsumeMaterial1Count < this.promotionTempVO.itmeNum1) {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", materialTypeId, materialType);
        }
        else if ((null != this.promotionAddVO) && (this.promotionAddConsumeNum < this.promotionAddVO.additionItemNum)) {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", this.promotionAddVO.additionItemID, this.promotionAddVO.additioItemType);
        }
        else {
            EquipCGMessage.CG_SuccinctPromotion_Equip(this.equipDataInfo.equipBagInfo.key, true);
        }
    }

    // 选择洗练1次品 
    public void OnBtnChooseRefine1TimesClicked() {
        // Count choices are locked during auto mode, which reuses refineTimes for every request
        // and for the final tip.
        if (isAutoRefine) {
            return;
        }
        SetRefineTimes(1);
        this.objChooseRefineTimes.SetActive(false);
    }

    // 选择洗练5次品 
    public void OnBtnChooseRefine5TimesClicked() {
        if (isAutoRefine) {
            return;
        }
        SetRefineTimes(5);
        this.objChooseRefineTimes.SetActive(false);
    }

    // 选择洗练10次品 
    public void OnBtnChooseRefine10TimesClicked() {
        if (isAutoRefine) {
            return;
        }
        SetRefineTimes(10);
        this.objChooseRefineTimes.SetActive(false);
    }

    public void OnTabSelected(int curSel) {
        if (isAutoRefine) {
            // During auto mode a tab change is undone by reselecting the tab that matches
            // curSelectType, so the cost mode cannot change.
            if (tabCtrl.curSelect != curSelectType - 1) {
                tabCtrl.SelectTab(curSelectType - 1);
            }
            return;
        }
        // Tabs 0 to 2 map to cost modes 1 to 3.
        this.curSelectType = curSel + 1;
    }


    // 关闭选择洗练次数的ui 
    public void OnBtnCloseChooseRefineClicked() {
        this.objChooseRefineTimes.SetActive(false);
    }

    // 点击打开选择洗练次数UI 
    public void OnBtnOpenChooseRefineClicked() {
        if (isAutoRefine) {
            return;
        }
        // Toggles the chooser and swaps the arrows: the up arrow shows when it is closed, the down
        // arrow when it is open.
        if (this.objChooseRefineTimes.activeInHierarchy) {
            this.objChooseRefineTimes.SetActive(false);
            this.objChooseRefineArrowUp.SetActive(true);
            this.objChooseRefineArrowDown.SetActive(false);
        }
        else {
            this.objChooseRefineTimes.SetActive(true);
            this.objChooseRefineArrowUp.SetActive(false);
            this.objChooseRefineArrowDown.SetActive(true);
        }
    }

    // 设置洗练属性帮助信息 
    private void SetRefineAttHelpInfo() {
        // Hides the level hint and re-enables refine before each evaluation, so a block from an
        // earlier equipment is undone.
        this.lblCanContinueRefineLev.gameObject.SetActive(false);
        this.btnRefine.isEnabled = true;
        if (null == this.succinctTempVO) {
            this.refineAttIsFull = false;
            this.refineAttIsUpHalf = false;
            return;
        }
        int value1Limit = this.succinctTempVO.limit1;
        int value2Limit = this.succinctTempVO.limit2;
        int value3Limit = this.succinctTempVO.limit3;
        int value4Limit = this.succinctTempVO.limit4;
        // The limit template for the committed grade scales every base limit by 1 plus the value
        // GetPercent returns. A limit of 1000 with 0.2 gives 1200 after the int cast. A role level
        // below succinctLimitLv disables refine and shows the level needed.
        SuccinctslimitTemplateVO limitVO = SuccinctslimitTemplateVODataCenter.
                                        GetTemplateVO(attData.equipFinishSuccinct.grade, false);
        if (null != limitVO) {
            value1Limit = (int)(value1Limit * (1f + StaticDataCenter.GetPercent(limitVO.succinctStagelimit)));
            value2Limit = (int)(value2Limit * (1f + StaticDataCenter.GetPercent(limitVO.succinctStagelimit)));
            value3Limit = (int)(value3Limit * (1f + StaticDataCenter.GetPercent(limitVO.succinctStagelimit)));
            value4Limit = (int)(value4Limit * (1f + StaticDataCenter.GetPercent(limitVO.succinctStagelimit)));
            if (limitVO.succinctLimitLv > RoleDataCenter.roleInfoData.roleInfoBean.lv) {
                lblCanContinueRefineLev.gameObject.SetActive(true);
                lblCanContinueRefineLev.text = string.Format(StormLocalization.Get("EquipRefine_Get{0}Lev_CanContinue"), limitVO.succinctLimitLv);
                btnRefine.isEnabled = false;
            }
        }

        // 洗练属性是否已满  
        this.refineAttIsFull = !(this.attData.equipFinishSuccinct.curValue1 < value1Limit
            || this.attData.equipFinishSuccinct.curValue2 < value2Limit
            || this.attData.equipFinishSuccinct.curValue3 < value3Limit
            || this.attData.equipFinishSuccinct.curValue4 < value4Limit);
        // True when the committed sum exceeds half the limit sum, using integer division. With
        // each limit at 1200 the half is 2400, so a sum of 2401 counts.
        this.refineAttIsUpHalf = (attData.equipFinishSuccinct.curValue1
                                + attData.equipFinishSuccinct.curValue2
                                + attData.equipFinishSuccinct.curValue3
                                + attData.equipFinishSuccinct.curValue4 > (value1Limit + value2Limit + value3Limit + value4Limit) / 2);
    }

    // 洗练之后有等级提升  
    private bool RefineHaveNextLevel() {
        // Returns true for any grade below 5, even when no limit template exists, and false from
        // grade 5 up. It also sets upLevelBtn and the level hint from the role level that grade +
        // 1 requires.
        this.lblCanLevelUpLev.gameObject.SetActive(false);
        if (attData.equipFinishSuccinct.grade < 5) {
            SuccinctslimitTemplateVO limitVO = SuccinctslimitTemplateVODataCenter.
                                GetTemplateVO(attData.equipFinishSuccinct.grade + 1, false);
            if (null != limitVO) {
                if (limitVO.succinctLimitLv > RoleDataCenter.roleInfoData.roleInfoBean.lv) {
                    lblCanLevelUpLev.gameObject.SetActive(true);
                    lblCanLevelUpLev.text = string.Format(StormLocalization.Get("EquipRefine_Get{0}Lev_CanLevelUp"), limitVO.succinctLimitLv);
                    upLevelBtn.isEnabled = false;
                }
                else {
                    upLevelBtn.isEnabled = true;
                }
            }
            return true;
        }
        else {
            return false;
        }


    }

    // 查看进阶升级所需材料的获取途径 
    public void OnPromotionMaterialClicked() {
        // Opens the source panel for the first promotion material.
        if (null != promotionTempVO) {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", promotionTempVO.itmeID1, promotionTempVO.itmeType1);
        }
    }

    // 查看自身装备或其替代品获取途径 
    public void OnPromotionSelfMaterialClicked() {
        if ((null != equipDataInfo) && (null != equipDataInfo.equipTemplateVO) && (null != promotionTempVO)) {
            // Opens the replacement's source under the same condition that made
            // SetConsumeSelfEquipUI show the replacement; otherwise it opens the equipment's
            // source.
            if ((this.promotionConsumeSelfNum < this.promotionTempVO.equipNum)
                && (this.promotionTempVO.replaceItemNum <= this.replaceUpItembundle.ownCount)) {
                UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", promotionTempVO.replaceItemID, promotionTempVO.replaceItemType);
            }
            else {
                UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", equipDataInfo.equipBagInfo.equipId, EItemType.EquipmentAndDebris);
            }
        }
    }

    // 查看进阶附加材料获取途径 
    public void OnPromotionAddMaterialClicked() {
        if (null == this.promotionAddVO) {
            return;
        }
        // Only an additional item that resolves to an equipment template opens a source panel.
        EquipTemplateVO vo = StaticDataCenter.GetEquipTemplateVO(this.promotionAddVO.additionItemID);
        if ((null != vo) && (null != this.promotionAddVO)) {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", vo.equipID, EItemType.EquipmentAndDebris);
        }
    }

    /// <summary>
    /// Plays the success animation on every attribute row.
    /// </summary>
    public void OnReplaceAttributeOK() {
        foreach (ItemEquipRefiningAtt t in refineAtts) {
            t.PlaySuccessAnimation();
        }
    }

    public GameObject prefabSuccessTips;
    public Transform tipsEndPoint;
    /// <summary>
    /// Spawns a success tip under this panel at unit scale and hands it tipsEndPoint as its target.
    /// </summary>
    public void OnRefineSucced() {
        GameObject obj = Instantiate(prefabSuccessTips);
        obj.transform.parent = transform;
        obj.transform.localScale = new Vector3(1, 1, 1);
        UIEquipEnhanceSuccessTips SuccessTips = obj.GetComponent<UIEquipEnhanceSuccessTips>();
        SuccessTips.ShowTips(StormLocalization.Get("EquipRefining_Success"), tipsEndPoint);
    }

    /// <summary>
    /// Plays the refine success effect on every attribute row.
    /// </summary>
    public void OnReplaceSuccedEffect() {
        for (int i = 0; i < refineAtts.Count; i++) {
            refineAtts[i].PlayRefineSuccessEffect();
        }
    }
    #endregion 

}
