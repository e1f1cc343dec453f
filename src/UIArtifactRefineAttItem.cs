/*
 * Displays one refined attribute row of an artifact together with its lock toggle. The owning
 * panel pushes row data through SetSuccientPropertyAttData. That method formats the name and value
 * labels and plays a highlight effect when an unlocked row's attribute changed on the same
 * artifact. It then stores the new state and refreshes the lock visuals through IsLock. A click on
 * the lock button flips the lock and reports it through delToggleValueChange.
 */
using UnityEngine;

public class UIArtifactRefineAttItem : MonoBehaviour
{
    public delegate void delSelectCallBack();
    /// <summary>
    /// Invoked after a successful lock flip so the owner can recount locks and costs.
    /// </summary>
    public delSelectCallBack delToggleValueChange;  //声明委托
    public UILabel lblNotOpend;
    public UILabel lblRefineProperty;
    public UILabel lblRefineAddValue;
    public UIToggle lockToggle;
    public GameObject lockObj;
    public GameObject unLockObj;
    public GameObject toggleObj;
    public UIParticleEffect attChangeEffect;

    [HideInInspector]
    public ArtifactData artifactData;
    [HideInInspector]
    public int propertyKind;
    [HideInInspector]
    public int propertyValue;
    [HideInInspector]
    public int propertyGrade;
    /// <summary>
    /// False only when the row was filled with value -1; an unopened row hides all lock controls.
    /// </summary>
    [HideInInspector]
    public bool isOpened;                           //属性是否全部开启
    [HideInInspector]
    public bool isLock;
    [HideInInspector]
    public bool IsLock
    {
        get { return isLock; }
        set
        {
            // Runs on every set. The lock and unlock markers never show together, and both are
            // hidden along with the toggle when the row is not opened, so isOpened must already be
            // current when this setter runs.
            isLock = value;
            lockObj.SetActive(isLock && isOpened);
            unLockObj.SetActive(isLock == false && isOpened);
            lockToggle.value = isLock;
            toggleObj.SetActive(isOpened);
        }
    }

    /// <summary>
    /// A value of 0 marks an open but empty row, a positive value an active attribute, and -1 an
    /// unopened row, for which the not-opened label stays visible.
    /// </summary>
    public void SetSuccientPropertyAttData(ArtifactData tempArtifactData, int exclusiveType, int propKind, int propValue, int propGrade, bool islock)
    {
        lblRefineProperty.text = string.Empty;
        lblRefineAddValue.text = string.Empty;
        lblNotOpend.gameObject.SetActive(true);
        if (propValue == 0)
        {
            lblRefineProperty.text = StormLocalization.Get("Artifact_NoAtt_CanRefine");
            lblNotOpend.gameObject.SetActive(false);
        }
        if (propValue > 0)      //属性已开启 给它赋值
        {
            // Exclusive attributes get an extra localized marker after the name; Vit and Agility
            // names get no colon because they show no value.
            if (exclusiveType == constantTemplateVODataCenter.GetTemplateVO((int)ConstantTemplate.ARTIFACT_EXCLUSIVE).exclusiveValue)
            {
                lblRefineProperty.text = string.Format("{0}{1}{2}[-]",MUtils.GetItemQualityColor(propGrade), 
                    StormLocalization.Get("EquipRefineType" + propKind.ToString()) + StormLocalization.Get("EquipRefineExclusiveTypeIdenti"),
                    (propKind == (int)EmEquipAttType.Vit || propKind == (int)EmEquipAttType.Agility) ? string.Empty : ":");
            }
            else
            {
                lblRefineProperty.text = string.Format("{0}{1}{2}[-]", MUtils.GetItemQualityColor(propGrade), StormLocalization.Get("EquipRefineType" + propKind.ToString()), (propKind == (int)EmEquipAttType.Vit || propKind == (int)EmEquipAttType.Agility) ? string.Empty : ":");
            }
            //固定值
            if (propKind == (int)EmEquipAttType.Attack ||
                propKind == (int)EmEquipAttType.Def ||
                propKind == (int)EmEquipAttType.Hp ||
                propKind == (int)EmEquipAttType.speedAttack)
            {
                lblRefineAddValue.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(propGrade), propValue);
            }
            else if (propKind == (int)EmEquipAttType.Speed)   //速度单独处理
            {
                lblRefineAddValue.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(propGrade), propValue / 10f);
            }
            else if (propKind == (int)EmEquipAttType.Vit || propKind == (int)EmEquipAttType.Agility)   //不是百分比，没有属性值
            {
                lblRefineAddValue.text = string.Empty;
            }
            else
            {
                // Other kinds are stored in hundredths of a percent, e.g. 250 shows as 2.5%.
                lblRefineAddValue.text = string.Format("{0}{1}%[-]", MUtils.GetItemQualityColor(propGrade), propValue / 100f);//各种百分比属性
            }
            lblNotOpend.gameObject.SetActive(false);
        }
        AttChangeEffectStop();
        // Compares against the previously stored kind, value and grade, so it must run before they
        // are overwritten below. It also reads the old lock and open state, so a row that was
        // locked or unopened does not flash.
        if (artifactData != null && artifactData.artifactKey == tempArtifactData.artifactKey && IsLock == false && isOpened)//制定神器未锁定属性发生了改变
        {
            if (this.propertyKind != propKind || this.propertyValue != propValue || this.propertyGrade != propGrade)
            {
                attChangeEffect.Play(0.5f, AttChangeEffectStop);
            }
        }
        artifactData = tempArtifactData;
        this.propertyKind = propKind;
        this.propertyValue = propValue;
        this.propertyGrade = propGrade;
        // Set before IsLock because the setter reads isOpened.
        this.isOpened = !(propValue == -1);//属性是否全部开启
        this.IsLock = islock;
    }

    public void AttChangeEffectStop()
    {
        attChangeEffect.Stop(false);
    }

    public void OnCheckStatusBtnClick()
    {
        //属性未开启不给锁定
        if (propertyKind == -1)
        {
            return;
        }
        //锁定中属性可以点击解锁属性
        if (IsLock || ArtifactDataCenter.CanLockAtt(artifactData))
        {
            IsLock = IsLock == false;
            if (delToggleValueChange != null)
            {
                delToggleValueChange();
            }
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Artifact_CanNot_Lock_AllAtt"), true, "ffffff");
        }
    }
}
