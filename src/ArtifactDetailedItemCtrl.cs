/*
 * Fills one artifact grid cell from an ArtifactDataInfo and opens artifact panels when its buttons
 * are pressed. SetInfo casts the cell's mDataBase and draws the name, icon and equipped-hero
 * label. It then passes the same object to the five-element property view and shows the refine
 * button. The click handlers pass the stored artifactDataInfo to UIPanelManagerLocal, so each acts
 * on whatever SetInfo last assigned.
 */
using UnityEngine;

/// <summary>
/// Artifact detailed item ctrl.
/// </summary>
public class ArtifactDetailedItemCtrl : UISuperGridItemCtrl
{
    public UIIconCtrl artifactIconCtrl;                         //神器图标
    public GameObject objAlreadyEquip;                          //装备武将根物体
    public UILabel lblArtifactHeroName;                         //装备武将名称
	public GameObject refineBtn;                                //精炼按钮
	public UIArtifactFiveElementsProperty fiveProperty;

    public ArtifactDataInfo artifactDataInfo;

    /// <summary>
    /// 神器网格更新
    /// </summary>
    /// <param name="data">Data.</param>
    public override void SetInfo(UISuperGridItemInfo data)
    {
        // This is a hard cast, so data that is not an ArtifactDataInfo throws here instead of
        // being skipped.
        artifactDataInfo = (ArtifactDataInfo)data.mDataBase;

        ArtifactTemplateVO artifactTmpl = artifactDataInfo.artifactTempVO;
        ArtifactData artifactData = artifactDataInfo.artifactBagInfo;
        // If either part is missing, nothing is redrawn and the cell keeps the icon and labels it
        // showed before.
        if (artifactTmpl != null && artifactData != null)
        {
            // The grade picks the colour prefix, and the trailing [-] closes it after the
            // localized name.
            string artiName = MUtils.GetHeroQualityColor(artifactData.artifactGrade) + StormLocalization.Get(artifactTmpl.artifactName) + "[-]";
			artifactIconCtrl.SetInfo(artiName, 0, artifactDataInfo.artifactTempVO.Icon, artifactData.artifactGrade, 0, null,false,false);
            // When heroKey is 0 the hero root is hidden and its label is left as it was.
            objAlreadyEquip.SetActive(artifactData.heroKey != 0);
            if (artifactData.heroKey != 0)
            {
                HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(artifactData.heroKey);
                // A heroKey with no matching hero gives a blank name instead of failing.
                lblArtifactHeroName.text = heroData != null ? string.Format("{0}({1})[-]", MUtils.GetHeroQualityColor(heroData.heroTmpl.star), StormLocalization.Get(heroData.heroTmpl.nameType)) : string.Empty;
            }
			SetStrengthPropertyAttData();
        }
    }

	/// <summary>
	/// 设置强化信息详情属性数据
	/// </summary>
	private void SetStrengthPropertyAttData()
	{
		fiveProperty.SetFiveProperty (artifactDataInfo);

		//点击精炼按钮需要弹精炼界面
		refineBtn.gameObject.SetActive(true);
	}

	/// <summary>
	/// 设置5个等级的加成属性Lbl的文本
	/// </summary>
	/// <param name="lblProperty">Lbl property.</param>
	/// <param name="lblAddValue">Lbl add value.</param>
	/// <param name="keyDes">Key des.</param>
	/// <param name="baseProperty">Base property.</param>
	private void SetFiveLevelLabelText(UILabel lblProperty, UILabel lblAddValue, string keyDes, int baseProperty)
	{
		// Writes the localized keyDes with a colon, and baseProperty as plain digits.
		lblProperty.text = StormLocalization.Get(keyDes) + ":";
		lblAddValue.text = baseProperty.ToString();
	}

    /// <summary>
    /// 神器网格点击强化按钮
    /// </summary>
    public void OnStrengthenBtnClicked()
    {
        if (artifactDataInfo != null)
        {
            // Strengthen and advance both open ArtifactDetailsPanel with the same data.
            UIPanelManagerLocal.instance.OpenPanel("City/ArtifactDetailsPanel", artifactDataInfo);
        }
    }

    /// <summary>
    /// Raises the refine button clicked event.
    /// 点击精炼按钮触发事件
    /// </summary>
    public void OnRefineBtnClicked()
    {
        if (artifactDataInfo != null)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/ArtifactRefinePanel", artifactDataInfo);
        }
    }
    /// <summary>
    /// 神器网格点击进阶按钮
    /// </summary>
    public void OnAdvanceBtnClicked()
    {
        if (artifactDataInfo != null)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/ArtifactDetailsPanel", artifactDataInfo);
        }
    }

    /// <summary>
    /// Raises the icon clicked event.
    /// </summary>
    public void OnIconClicked()
    {
        // Unlike the other handlers, this one has no null check and opens the panel even when
        // artifactDataInfo is null.
        UIPanelManagerLocal.instance.OpenPanel("Global/ArtifactShowDetailPanel", artifactDataInfo);
    }
}
