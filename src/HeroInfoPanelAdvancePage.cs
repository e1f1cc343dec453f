/*
 * Shows a hero's advancement page. SetData takes a HeroData and decides whether the hero is at the
 * top step. It then fills four stat readouts from cached server values, shows either a level
 * requirement or the gold cost, and hands advanceTmpl to SetMaterial. SetMaterial and
 * SetMaterailItem rebuild the material slot and tally satisfied slots into isMaterialEnough.
 * OnAdvanceBtnClicked reads that tally together with isToppestLevel, couldAdvance and advanceTmpl
 * before sending the step-up request. OnBagUpdated re-runs SetMaterial so the counts follow
 * inventory changes, but both the material display and the request need a non-null advanceTmpl.
 */
using UnityEngine;

/// <summary>
/// 英雄信息界面 英雄进阶页
/// </summary>
public class HeroInfoPanelAdvancePage : MonoBehaviour
{
    /// <summary>
    /// 英雄进阶最大次数
    /// </summary>
    public const int MAX_ADVANCE_TIMES = 7;
    /// <summary>
    /// 可操作区域
    /// </summary>
    [SerializeField]
    public GameObject enableCtrlGroup;
    /// <summary>
    /// 不可操作区域
    /// </summary>
    [SerializeField]
    public GameObject disableCtrlGroup;

    /// <summary>
    /// 生命值
    /// </summary>
    [SerializeField]
    public NumberEffect lableHp;
    /// <summary>
    /// 攻击值
    /// </summary>
    [SerializeField]
    public NumberEffect labelAttack;
    /// <summary>
    /// 物防值
    /// </summary>
    [SerializeField]
    public NumberEffect labelPhyDef;
    /// <summary>
    /// 法防值
    /// </summary>
    [SerializeField]
    public NumberEffect labelMagDef;
    /// <summary>
    /// 生命值提升
    /// </summary>
    [SerializeField]
    public UILabel lableHpDelta;
    /// <summary>
    /// 攻击提升
    /// </summary>
    [SerializeField]
    public UILabel labelAttackDelta;
    /// <summary>
    /// 物防提升
    /// </summary>
    [SerializeField]
    public UILabel labelPhyDefDelta;
    /// <summary>
    /// 法防提升
    /// </summary>
    [SerializeField]
    public UILabel labelMagDefDelta;

    /// <summary>
    /// 进阶材料区域
    /// </summary>
    [SerializeField]
    public GameObject materialListGroup;
    /// <summary>
    /// 进阶材料图标组件
    /// </summary>
    [SerializeField]
    public UIIconCtrl[] materialItemArray = new UIIconCtrl[5];

    /// <summary>
    /// 需要的金币文本框
    /// </summary>
    [SerializeField]
    public UILabel goldCountLabel;

    /// <summary>
    /// 进阶按钮
    /// </summary>
    [SerializeField]
    public GameObject advanceBtn;
    /// <summary>
    /// 进阶界面最高级 提示
    /// </summary>
    [SerializeField]
    public GameObject toppestLevelTip;
    /// <summary>
    /// 英雄进阶条件提示文本
    /// </summary>
    [SerializeField]
    public UILabel advanceCondition;
    /// <summary>
    /// 英雄信息数据
    /// </summary>
    HeroData heroData;
    /// <summary>
    /// 英雄材料是否足够 即 材料类型 * 5
    /// </summary>
    int isMaterialEnough;
    /// <summary>
    /// 英雄是否可进阶
    /// </summary>
    bool couldAdvance;
    /// <summary>
    /// 是否达到最高的进阶等级
    /// </summary>
    bool isToppestLevel;
    /// <summary>
    /// 进阶模版数据
    /// </summary>
    GrowupAdvanceTemplateVO advanceTmpl;

    public void SetData(HeroData data)
    {
        // Stored before the null checks, so a null argument still replaces the previously shown
        // hero.
        heroData = data;
        if (heroData == null)
        {
            return;
        }

        if (heroData.heroTmpl == null)
        {
            return;
        }
        HeroTemplateVO tempHero = heroData.heroTmpl;

        // couldAdvance is set true here, so the controllable group is shown, the disabled group is
        // hidden and the early return below is not reached.
        couldAdvance = true;
        enableCtrlGroup.SetActive(couldAdvance);
        disableCtrlGroup.SetActive(!couldAdvance);

        //全部为不可操作区 文字提示 满阶
        if (!couldAdvance)
        {
            return;
        }

        //判断是否已经处于最高的进阶等级 并提示
        isToppestLevel = (heroData.heroServerData.stepLv == StaticDataCenter.GetConstVO().growupAdvanceLimit);
        // isToppestLevel, computed just above by exact equality of stepLv with the configured
        // growupAdvanceLimit, drives this tip; the material group and button below are shown only
        // when it is false.
        toppestLevelTip.SetActive(isToppestLevel);
        //当处于最高等级的进阶时 不显示需求材料和按钮 并提示
        materialListGroup.SetActive(!isToppestLevel);
        advanceBtn.SetActive(!isToppestLevel);
        //设置属性 只读取缓存数据
        lableHp.numValue = (int)data.heroServerData.hp;
        // The readouts come straight from heroServerData, each cast to int, and MUtils.AddAttrIcon
        // then attaches the matching attribute icon to each readout object.
        labelAttack.numValue = (int)data.heroServerData.attack;
        labelPhyDef.numValue = (int)data.heroServerData.armor;
        labelMagDef.numValue = (int)data.heroServerData.magicResistance;
        MUtils.AddAttrIcon(lableHp.gameObject, EmHeroAttributes.HP);
        MUtils.AddAttrIcon(labelAttack.gameObject, EmHeroAttributes.Attack);
        MUtils.AddAttrIcon(labelPhyDef.gameObject, EmHeroAttributes.PhyDefense);
        MUtils.AddAttrIcon(labelMagDef.gameObject, EmHeroAttributes.MagDefense);

        // Delta labels are blanked on every call, so figures from a previously shown hero do not
        // linger.
        lableHpDelta.text = string.Empty;
        labelAttackDelta.text = string.Empty;
        labelPhyDefDelta.text = string.Empty;
        labelMagDefDelta.text = string.Empty;

        // Requirement and material display run only below the top step and only when advanceTmpl
        // is set. For example, hero level 38 with template level 40 shows the condition text
        // filled with 38 and 40 and hides the gold row, while level 40 or higher shows the gold
        // row instead. Materials are refreshed in both cases.
        if (isToppestLevel == false && advanceTmpl != null)
        {
            if (heroData.heroServerData.lv < advanceTmpl.level)
            {
                goldCountLabel.transform.parent.gameObject.SetActive(false);
                advanceCondition.transform.parent.gameObject.SetActive(true);
                advanceCondition.text = string.Format(StormLocalization.Get("Id_HeroSystem_Addvance_Insufficient"), heroData.heroServerData.lv, advanceTmpl.level);
            }
            else
            {
                goldCountLabel.transform.parent.gameObject.SetActive(true);
                advanceCondition.transform.parent.gameObject.SetActive(false);

            }
            SetMaterial(advanceTmpl);
        }
        // At the top step the gold row is hidden and the condition label is reused for the
        // highest-rank message.
        if (isToppestLevel == true)
        {
            goldCountLabel.transform.parent.gameObject.SetActive(false);
            advanceCondition.transform.parent.gameObject.SetActive(true);
            advanceCondition.text = string.Format(StormLocalization.Get("Id_HeroSystem_UpgradeHightestRank"));
        }
    }


    /// <summary>
    ///  设置进阶所需要的材料信息
    /// </summary>
    /// <param name="advanceTmpl"></param>
    public void SetMaterial(GrowupAdvanceTemplateVO advanceTmpl)
    {
        // Resets the tally before filling. Only slot 0 is filled, from materialType1, materialID1
        // and material1, and slots 1 to 4 are hidden, so the tally ends at 0 or 1.
        goldCountLabel.text = advanceTmpl.spendMoney.ToString();
        isMaterialEnough = 0;
        SetMaterailItem(0, advanceTmpl.materialType1, advanceTmpl.materialID1, advanceTmpl.material1);
        materialItemArray[1].gameObject.SetActive(false);
        materialItemArray[2].gameObject.SetActive(false);
        materialItemArray[3].gameObject.SetActive(false);
        materialItemArray[4].gameObject.SetActive(false);
    }

    /// <summary>
    /// 设置材料icon
    /// </summary>
    /// <param name="index">UI上的位置下标</param>
    /// <param name="mtype">图标类型</param>
    /// <param name="itemID">模板ID</param>
    /// <param name="needCount">需求数量</param>
    private void SetMaterailItem(int index, int mtype, int itemID, int needCount)
    {
        // A need of 0 hides the slot but still counts it as satisfied.
        if (needCount == 0)
        {
            //如果为0 则 代表允许不需要该材料 站位的GameObject隐藏 於是 代表 该材料为满足需求
            materialItemArray[index].gameObject.SetActive(false);
            isMaterialEnough++;
            return;
        }

        materialItemArray[index].gameObject.SetActive(true);
        CommonItemInfoBundle bundle = MaterialOriginPanel.GetCommonItemInfo(mtype, itemID, true);
        // Wraps the name in the quality color tag and the closing [-] tag of the label's rich-text
        // markup.
        bundle.myName = MUtils.GetHeroQualityColor(bundle.grade) + bundle.myName + "[-]";
        string numberLab = null;
        // An owned count at or above the need is shown green and counted. For example, own 7 and
        // need 5 gives a green 7/5 and increments the tally, while own 3 and need 5 gives a red
        // 3/5 and leaves the tally unchanged.
        if (needCount <= bundle.ownCount)
        {
            numberLab = string.Format("[5eff19]{0}/{1}[-]", MUtils.FormatNumber(bundle.ownCount), MUtils.FormatNumber(needCount));
            isMaterialEnough++;
        }
        else
        {
            numberLab = string.Format("[ff1800]{0}/{1}[-]", MUtils.FormatNumber(bundle.ownCount), MUtils.FormatNumber(needCount));
        }

        // The colored owned/need string is assigned after SetInfo, so it is the last text written
        // to lblNumber here.
        materialItemArray[index].SetInfo(itemID, mtype, needCount);
        materialItemArray[index].lblNumber.text = numberLab;

    }
    /// <summary>
    /// 进阶按钮点击事件
    /// </summary>
    public void OnAdvanceBtnClicked()
    {
        // Checks run in order: top step, advance flag, template, hero level against
        // advanceTmpl.level, the material tally, then gold. Each failure stops before any request
        // is sent.
        if (isToppestLevel) return;

        if (couldAdvance == false) return;
        if (advanceTmpl == null) return;

        if (heroData.heroServerData.lv < advanceTmpl.level)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("HeroSystem_InsufficientAdvanceLv"), true, "ffffff");
            return;
        }
        // Needs a count of at least 1, the single slot that SetMaterial fills and counts.
        if (isMaterialEnough < 1)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("HeroSystem_InsufficientAdvanceMaterial"), true, "ffffff");
            return;
        }
        //判断金币是否足够
        if (advanceTmpl.spendMoney > RoleDataCenter.roleInfoData.roleResBean.gold)
        {
            // Insufficient gold opens the material source panel with 0 and EItemType.Silver
            // instead of showing a text tip.
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", new object[] { 0, EItemType.Silver });
            return;
        }
        // Sends the step-up request with the hero key, then records that key in
        // HeroDataCenter.advancedHeroHeorKey.
        HeronewCGMessage.CG_UpStep_HeroInfo(heroData.heroServerData.key, true);
        HeroDataCenter.advancedHeroHeorKey = heroData.heroServerData.key;
    }

    /// <summary>
    /// 材料点击事件
    /// </summary>
    /// <param name="item"></param>
    public void OnMaterialItemClicked(UIIconCtrl item)
    {
        Debug.LogError(item.functionParamenter);
        // Opens the material source panel for the clicked icon's itemId and itemType.
        UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", new object[] { item.itemId, item.itemType });
    }


    /// <summary>
    /// 监听背包数据改变
    /// </summary>
    /// <param name="args"></param>
    public void OnBagUpdated(params object[] args)
    {
        //更新进阶材料
        if (this.gameObject.activeSelf)
        {
            // Refreshes only while this page's own GameObject is active and a template is held.
            // Re-running SetMaterial rebuilds the slot and recounts isMaterialEnough against the
            // new bag counts.
            if (advanceTmpl != null)
            {

                SetMaterial(advanceTmpl);
            }

        }
    }
    /// <summary>
    /// 监听英雄进阶成功 弹出 “英雄进阶界面”
    /// </summary>
    /// <param name="oldData"></param>
    /// <param name="newData"></param>
    public void OnHeroAdvanced(HeroAttributeBean oldData, HeroAttributeBean newData)
    {
        // Passes the before and after attribute beans to the success panel.
        UIPanelManagerLocal.instance.OpenPanel("City/HeroAdvanceSuccessPanel", new object[] { oldData, newData });
    }

    /// <summary>
    /// 策划说提示要删掉
    /// </summary>
    public void OnClickChoseItem()
    {
    }
}
