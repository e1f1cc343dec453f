/*
 * Shows a detail popup for one artifact, passed as the first open argument, and routes to the
 * strengthen, advance or refine panels. _OnOpen stores the ArtifactDataInfo and then draws it: the
 * name and icon coloured by grade, the grade as star level, the description, and the hero holding
 * it or else the template's own hero. The five-element and refine views receive the same object.
 * Each navigation button opens its panel with that object and then closes this popup.
 */
using UnityEngine;

public class ArtifactShowDetailPanel : UIPanelCtrlBase
{
    public UIEquipDetailGrid artifactDetailGrid;                //详细面板属性网格
    public UILabel lblOrnamentEnhanceLev;                       //神器强化等级文本
    public UILabel lblOrnamentStarLev;                          //神器星级等级文本

    public UILabel lblDes;                                      //描述文本
    public UILabel lblEquipHeroName;                            //装备武将名称文本

    public UIIconCtrl artifactIconCtrl;
    public GameObject strengthenBtn;                            //强化按钮
    public GameObject advanceBtn;                                //进阶按钮

    public UIArtifactFiveElementsProperty fiveProperty;
    public UIArtifactRefineProperty refineProperty;
    
    private ArtifactDataInfo artifactDataInfo;

    /// <summary>
    /// Raises the open event.
    /// </summary>
    /// <param name="obj">Object.</param>
    protected override void _OnOpen(params object[] obj)
    {
        //获取神器网格数据
        if (obj.Length > 0)
        {
            // With no argument the error is logged, but drawing still runs on whatever data was
            // stored before.
            artifactDataInfo = (ArtifactDataInfo)obj[0];
        }
        else
        {
            Debug.LogError("obj's length is wrong!");
        }

        //显示神器网格Item的详细数据
        ShowArtifactGridItemDetail();
    }

	/// <summary>
	/// Shows the artifact grid item detail.
	/// 显示神器网格Item的详细数据
	/// </summary>
    public void ShowArtifactGridItemDetail()
    {
        ArtifactTemplateVO artifactTmpl = artifactDataInfo.artifactTempVO;
        if (artifactTmpl != null)
        {
            // Requires artifactBagInfo to be set whenever the template is, because its grade and
            // heroKey are read here without a check.
            string artiName = MUtils.GetHeroQualityColor(artifactDataInfo.artifactBagInfo.artifactGrade) + StormLocalization.Get(artifactTmpl.artifactName) + "[-]";
			artifactIconCtrl.SetInfo(artiName, 0, artifactTmpl.Icon, artifactDataInfo.artifactBagInfo.artifactGrade,0, null,false,false);
            // The enhance level label is always written as Lv.0.
            lblOrnamentEnhanceLev.text = string.Format("Lv.{0}", 0);
            lblOrnamentStarLev.text = artifactDataInfo.artifactBagInfo.artifactGrade.ToString();

			if (lblDes != null)
            {
                lblDes.text = StormLocalization.Get(artifactTmpl.artifactDes);
            }

			// The equipped hero is looked up first. If none is found, the label names the
			// template's ownHero with the Artifact_OwnHero suffix, or is left blank when that
			// template is missing too.
			HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(artifactDataInfo.artifactBagInfo.heroKey);
			if (heroData != null)
			{
		        lblEquipHeroName.text = string.Format ("{0}({1})[-]", MUtils.GetHeroQualityColor (heroData.heroTmpl.star), StormLocalization.Get (heroData.heroTmpl.nameType));
		   }
			else
			{
				HeroTemplateVO heroTmpl = HeroTemplateVODataCenter.GetTemplateVO (artifactDataInfo.artifactTempVO.ownHero);
				if (heroTmpl != null)
				{					
					lblEquipHeroName.text = string.Format ("{0}{1}[-]{2}", MUtils.GetHeroQualityColor (heroTmpl.star), StormLocalization.Get (heroTmpl.nameType), StormLocalization.Get ("Artifact_OwnHero"));
				}
				else
				{
					lblEquipHeroName.text = string.Empty;
				}
			}

            //设置五种属性
            SetStrengthPropertyAttData();
        }
        // The grid refresh runs even when the template is null.
        artifactDetailGrid.UpdateGrid();
    }

	/// <summary>
	/// 设置强化信息详情属性数据
	/// </summary>
	public void SetStrengthPropertyAttData()
	{
		// Both views get the same ArtifactDataInfo reference.
		fiveProperty.SetFiveProperty (artifactDataInfo);
		refineProperty.SetRefineProperty (artifactDataInfo);
	}

	/// <summary>
	/// Raises the btn artifact qiang hua clicked event.
	/// 点击强化按钮需要弹出强化界面
	/// </summary>
	public void OnBtnArtifactQiangHuaClicked()
	{
		//点击【强化按钮】需要弹出【强化界面】
		if (artifactDataInfo != null)
		{
			UIPanelManagerLocal.instance.OpenPanel("City/ArtifactStrongerPanel", artifactDataInfo);
			CloseClick ();
		}
	}

	/// <summary>
	/// Works like the strengthen handler, with the same null guard and the same open-then-close
	/// order, but for the advance panel.
	/// </summary>
	public void OnBtnArtifactShengJieClicked()
	{
		//点击【进阶按钮】需要弹出【进阶界面】
		if (artifactDataInfo != null)
		{
			UIPanelManagerLocal.instance.OpenPanel("City/ArtifactAdvancePanel", artifactDataInfo);
			CloseClick ();
		}
	}

	/// <summary>
	/// Raises the btn artifact jing lian clicked event.
	/// 点击精炼按钮需要弹入精炼界面
	/// </summary>
	public void OnBtnArtifactJingLianClicked()
	{
		//点击【精炼按钮】需要弹出【精炼界面】
		if (artifactDataInfo != null)
		{
			UIPanelManagerLocal.instance.OpenPanel("City/ArtifactRefinePanel", artifactDataInfo);
			CloseClick ();
		}
	}
}
