/*
 * Shows a hero's current stats beside the stats previewed for its next step, along with the
 * material and gold cost, and sends the step-up request on confirm. _OnOpen stores the hero data,
 * the preview attributes and an optional advance template. SetOnceData then sets the material
 * icons once, and SetUIData fills the labels. SetUIData is also handed to DynamicDataCenter as the
 * receive callback for player info and slot items, and it runs again on resume, so gold and item
 * counts stay current. OnClickSureBtn checks materials first and gold second; if either is short
 * it opens a material source panel, otherwise it sends the request.
 */
using UnityEngine;

public class HeroAdvanceUI : UIPanelCtrlBase
{
    public UILabel myGoldText;
    public UIImageCtrl spentItemIcon;
    public UIImageCtrl spentItemIcon1;
    public UILabel haveSpendItemNumText;
    public UILabel needGoldText;
    public UIImageCtrl needSpentItemIcon;
    public UILabel needSpendItemNum;
    public UILabel oldLevelText;
    public UILabel newLevelText;
    public UILabel oldPowerText;
    public UILabel newPowerText;
    public UILabel oldHpText;
    public UILabel newHpText;
    public UILabel oldAtkText;
    public UILabel newAtkText;
    public UILabel oldDefText;
    public UILabel newDefText;
    public UILabel oldTDAtkText;
    public UILabel newTDAtkText;
    public UIHeroSkillShowItem skillShowItem;
    public Transform propertyObj;
    private HeroData heroData;
    private HeroAttributeBean previewHeroData;
    private GrowupAdvanceTemplateVO advanceTemp;
    /// <summary>
    /// Layout position of the property block, read in Awake; SetUIData either restores it or moves
    /// the block to x = 0.
    /// </summary>
    private Vector3 propertyObjPos;

    private void Awake()
    {
        this.propertyObjPos = this.propertyObj.localPosition;
    }

    /// <summary>
    /// At least two arguments are needed, or the fields keep their earlier values. Without the
    /// third argument, the new-value and cost labels are not filled and confirm does nothing.
    /// </summary>
    protected override void _OnOpen(params object[] obj)
    {
        if (obj == null || obj.Length < 2)
        {
            return;
        }
        this.heroData = (obj[0] as HeroData);
        this.previewHeroData = (obj[1] as HeroAttributeBean);
        this.advanceTemp = (obj.Length > 2) ? (obj[2] as GrowupAdvanceTemplateVO) : null;
        this.SetOnceData();
        // Fills the labels at once rather than waiting for a data callback; _OnClose removes the
        // same two callbacks registered below, so the two pairs must stay matched.
        this.SetUIData(new object[0]);
        DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, new DynamicDataCenter.DataReceiveDelegate(this.SetUIData), true);
        DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, new DynamicDataCenter.DataReceiveDelegate(this.SetUIData), true);
    }

    protected override void _OnPause()
    {
        base._OnPause();
    }

    protected override void _OnResume()
    {
        base._OnResume();
        // Refreshes the labels, because gold or item counts may have changed while the panel was
        // paused.
        this.SetUIData(new object[0]);
    }

    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, new DynamicDataCenter.DataReceiveDelegate(this.SetUIData));
        DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, new DynamicDataCenter.DataReceiveDelegate(this.SetUIData));
    }

    /// <summary>
    /// Both icons show the picture of the first material item; nothing changes when there is no
    /// template or the item lookup fails.
    /// </summary>
    private void SetOnceData()
    {
        if (this.advanceTemp != null)
        {
            ItemTemplateVO templateVO = ItemTemplateVODataCenter.GetTemplateVO(this.advanceTemp.materialID1, true);
            if (templateVO != null)
            {
                this.spentItemIcon.SetImage(templateVO.piture);
                this.spentItemIcon1.SetImage(templateVO.piture);
            }
        }
    }

    /// <summary>
    /// Ignores its arguments. Current values come from the hero's server data, and new values need
    /// the hero, the preview and the template all to be set. The owned-gold label is updated on
    /// every call.
    /// </summary>
    private void SetUIData(params object[] paras)
    {
        if (this.heroData != null)
        {
            this.oldLevelText.text = this.heroData.heroServerData.lv.ToString();
            this.oldHpText.text = this.heroData.heroServerData.hp.ToString();
            this.oldPowerText.text = this.heroData.heroServerData.fightPower.ToString();
            this.oldAtkText.text = this.heroData.heroServerData.attack.ToString();
            this.oldDefText.text = this.heroData.heroServerData.armor.ToString();
            this.oldTDAtkText.text = HeroDataCenter.GetHeroTDAttack((int)this.heroData.heroServerData.heroId, (int)this.heroData.heroServerData.stepLv, (int)this.heroData.heroServerData.lv, this.heroData.heroServerData.key).ToString();
            int openSkillId = 0;
            int openSkillIndex = 0;
            // The newly unlocked skill id and its index; a zero in either means
            // nothing new to show.
            HeroDataCenter.GetHeroDifOpenSkill(this.heroData.heroTmpl.heroID, (int)this.heroData.heroServerData.stepLv, out openSkillId, out openSkillIndex);
            if (openSkillId == 0 || openSkillIndex == 0)
            {
                this.skillShowItem.gameObject.SetActive(false);
                // Keeps y and z but sets x to zero; for example, a saved position of (-150, 20, 0)
                // becomes (0, 20, 0).
                this.propertyObj.localPosition = new Vector3(0f, this.propertyObjPos.y, this.propertyObjPos.z);
            }
            else
            {
                this.skillShowItem.gameObject.SetActive(true);
                this.propertyObj.localPosition = this.propertyObjPos;
                this.skillShowItem.SetData(this.heroData.heroServerData, openSkillId, openSkillIndex);
            }
        }
        if (this.heroData != null && this.previewHeroData != null && this.advanceTemp != null)
        {
            // Key is star * 1000 + (next step) * 100. For example, a 3-star hero at step 2 looks
            // up 3000 + 300 = 3300. If there is no entry, newLevelText keeps its old text.
            heroLimitTemplateVO templateVO = heroLimitTemplateVODataCenter.GetTemplateVO(this.heroData.heroTmpl.star * 1000 + (this.heroData.heroServerData.stepLv + 1) * 100, true);
            if (templateVO != null)
            {
                this.newLevelText.text = templateVO.levelLimit.ToString();
            }
            this.newHpText.text = this.previewHeroData.hp.ToString();
            this.newPowerText.text = this.previewHeroData.fightPower.ToString();
            this.newAtkText.text = this.previewHeroData.attack.ToString();
            this.newDefText.text = this.previewHeroData.armor.ToString();
            this.newTDAtkText.text = HeroDataCenter.GetHeroTDAttack((int)this.previewHeroData.heroId, (int)this.previewHeroData.stepLv, (int)this.previewHeroData.lv, this.previewHeroData.key).ToString();
            // Each cost gets a colour prefix from its own check: the bag count of materialID1
            // against material1, then gold against spendMoney.
            bool isEnough = BagDataCenter.GetItemNumByID(this.advanceTemp.materialID1) >= this.advanceTemp.material1;
            this.needSpendItemNum.text = MUtils.ItemEnoughtLabColor(isEnough) + MUtils.FormatNumber(this.advanceTemp.material1);
            isEnough = (RoleDataCenter.roleInfoData.roleResBean.gold >= this.advanceTemp.spendMoney);
            this.needGoldText.text = MUtils.ItemEnoughtLabColor(isEnough) + MUtils.FormatNumber(this.advanceTemp.spendMoney);
            this.haveSpendItemNumText.text = MUtils.FormatNumber(BagDataCenter.GetItemNumByID(this.advanceTemp.materialID1));
        }
        this.myGoldText.text = MUtils.FormatNumber(RoleDataCenter.roleInfoData.roleResBean.gold);
    }

    public void OnClickSureBtn()
    {
        if (this.advanceTemp == null)
        {
            return;
        }
        // A shortage of material is checked before gold, and each shortage returns without sending
        // anything, so the request only goes out when both costs are covered.
        if (BagDataCenter.GetItemNumByID(this.advanceTemp.materialID1) < this.advanceTemp.material1)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", new object[]
            {
                1002,
                EItemType.NormalItem
            });
            return;
        }
        if (this.advanceTemp.spendMoney > RoleDataCenter.roleInfoData.roleResBean.gold)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", new object[]
            {
                0,
                EItemType.Silver
            });
            return;
        }
        // Sends the step-up request for this hero's key, and also stores that key in a static
        // field on HeroDataCenter.
        HeronewCGMessage.CG_UpStep_HeroInfo(this.heroData.heroServerData.key, true);
        HeroDataCenter.advancedHeroHeorKey = this.heroData.heroServerData.key;
    }

    public void OnClickCloseBtn()
    {
        // Closes the panel by its registered path, not through this instance.
        UIPanelManagerLocal.instance.ClosePanel("City/HeroEvolutionPanel", false);
    }
}
