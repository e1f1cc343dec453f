/*
 * Shows the details of one refining material the player lacks. OpenAndSetData always activates the
 * panel, and only when data is given does it fill the icon, name, description and owned-count
 * labels. The int type decides which template class the data object is cast to and which data
 * center supplies the owned count, so the caller must pass a type and object that match. For
 * currency-like types nothing is looked up, and the count shows 0.
 */
using UnityEngine;

// 饰品精炼材料不足弹出的具体道具的弹出界面控制类

public class OrnamentRefiningMaterialNotEnoughPanel : UIPanelCtrlBase
{
    public UIImageCtrl itemCtrl;
    public UILabel lblName;
    public UILabel lblNum;
    public UILabel lblDes;

    public GameObject methodPrefab;
    public UISuperGrid gridMethod;

    // 当前传输进来的数据类型
    [HideInInspector]
    public EItemType itemType;
    [HideInInspector]
    public ItemTemplateVO itemTmpVO;
    [HideInInspector]
    public EquipTemplateVO equipTmpVO;
    [HideInInspector]
    public HeroFragmentTemplateVO heroFragTmpVO;
    [HideInInspector]
    public OrnamentsTemplateVO ornamentTmpVO;
    [HideInInspector]
    int itemCount;
    // 这个方法是打开这个界面在控制按钮的总控方法
    public void OpenAndSetData(int type, object data = null)
    {
        // The panel is shown even when data is null; in that case every label keeps whatever it
        // showed last.
        this.gameObject.SetActive(true);

        if (data != null)
        {
            SetConsumeMaterialItemInfo(type, data);
        }
    }

    // 这个方法具体是根据传进来的数据类型对UI该如何出现，以及如何初始化进行控制
    void SetConsumeMaterialItemInfo(int type, object data)
    {
        // The count is reset on every fill, so any type without a lookup displays 0 instead of an
        // earlier item's count.
        itemCount = 0;
        // The int is cast straight to the enum. A value that matches no case skips the switch, and
        // only the count label is written.
        itemType = (EItemType)type;
        switch (itemType)
        {
            // These currency-like types do nothing here, so name, description and icon are left
            // unchanged and lblNum shows 0.
            case EItemType.Silver:
            case EItemType.Diamond:
            case EItemType.HeroExp:
            case EItemType.PlayerExp:
            case EItemType.Strength:
            case EItemType.Energy:
            case EItemType.Honor:
                {
                }
                break;
            case EItemType.NormalItem:
                {
                    // If data is not an ItemTemplateVO, this cast throws InvalidCastException; the
                    // same holds for the casts in the other cases.
                    this.itemTmpVO = (ItemTemplateVO)data;
                    itemCount = BagDataCenter.GetItemNumByID(this.itemTmpVO.itmeID);
                    this.lblName.text = StormLocalization.Get(this.itemTmpVO.nameID);
                    this.lblDes.text = StormLocalization.Get(this.itemTmpVO.displayID);
                    this.itemCtrl.SetImage(this.itemTmpVO.piture);
                }
                break;
            case EItemType.EquipmentAndDebris:
                {
                    this.equipTmpVO = (EquipTemplateVO)data;
                    itemCount = BagDataCenter.GetEquipNumById(this.equipTmpVO.equipID);
                    // The name is wrapped in the colour for the template grade, and [-] ends that
                    // colour in the label markup.
                    this.lblName.text = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(this.equipTmpVO.grade), StormLocalization.Get(this.equipTmpVO.nameID));
                    this.lblDes.text = StormLocalization.Get(this.equipTmpVO.typeID);
                    this.itemCtrl.SetImage(this.equipTmpVO.piture);
                }
                break;
            case EItemType.HeroDebris:
            case EItemType.HeroDebrisNotSingle:
                {
                    this.heroFragTmpVO = (HeroFragmentTemplateVO)data;
                    // Fragments are counted by hero ID. Their name colour always uses grade 0, not
                    // a grade from the template.
                    itemCount = HeroDataCenter.GetHeroDebrisCountByID(this.heroFragTmpVO.heroID);
                    this.lblName.text = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(0), StormLocalization.Get(this.heroFragTmpVO.nameID));
                    this.lblDes.text = StormLocalization.Get(this.heroFragTmpVO.typeID);
                    this.itemCtrl.SetImage(this.heroFragTmpVO.piture);
                }
                break;
            // Goodie bags and exp items are filled exactly like normal items, through
            // ItemTemplateVO and the bag item count.
            case EItemType.GoodieBag:
                {
                    this.itemTmpVO = (ItemTemplateVO)data;
                    itemCount = BagDataCenter.GetItemNumByID(this.itemTmpVO.itmeID);
                    this.lblName.text = StormLocalization.Get(this.itemTmpVO.nameID);
                    this.lblDes.text = StormLocalization.Get(this.itemTmpVO.displayID);
                    this.itemCtrl.SetImage(this.itemTmpVO.piture);
                }
                break;
            case EItemType.ExpItem:
                {
                    this.itemTmpVO = (ItemTemplateVO)data;
                    itemCount = BagDataCenter.GetItemNumByID(this.itemTmpVO.itmeID);
                    this.lblName.text = StormLocalization.Get(this.itemTmpVO.nameID);
                    this.lblDes.text = StormLocalization.Get(this.itemTmpVO.displayID);
                    this.itemCtrl.SetImage(this.itemTmpVO.piture);
                }
                break;
            case EItemType.ornaments:
                {
                    this.ornamentTmpVO = (OrnamentsTemplateVO)data;
                    // Refining materials are counted through OrnamentDataCenter by the ornament ID
                    // rather than through the bag.
                    itemCount = OrnamentDataCenter.GetJingLianCaiLiaoCountByID(ornamentTmpVO.ornamentsID);
                    this.lblName.text = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(this.ornamentTmpVO.grade), StormLocalization.Get(this.ornamentTmpVO.nameID));
                    this.lblDes.text = StormLocalization.Get(this.ornamentTmpVO.ornamentsTypeID);
                    this.itemCtrl.SetImage(ornamentTmpVO.piture);
                }
                break;
        }
        // This is written after the switch, so every path, including types that match no case,
        // updates the count.
        lblNum.text = itemCount.ToString();
    }
}
