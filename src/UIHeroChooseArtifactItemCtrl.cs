/*
 * Grid cell for choosing an artifact for the hero shown in the choose-equipment panel. SetInfo
 * draws the icon and a grade-coloured name, marks artifacts already worn, and labels either the
 * hero wearing the artifact or the hero it is exclusive to. It also masks artifacts whose
 * exclusive hero does not match the panel's hero and restores the selection state stored in the
 * grid data. Clicks are forwarded by SendMessage to the configured handler.
 */
using UnityEngine;

public class UIHeroChooseArtifactItemCtrl : UISuperGridItemCtrl
{
	//是否已经被穿这个武将穿戴了
	public GameObject objAlreadyEquip;
	//被哪个武将使用了
	public UILabel lblEquipHeroDes;
	//装备图标
	public UIIconCtrl artifactIconCtrl;
	//是否是选中状态
	public GameObject selectedBg;
	//是否是不能选中状态
	public GameObject notMathMask;

	public ArtifactDataInfo artifactDataInfo;
	private UISuperGridItemInfo gridData;

	public override void SetInfo(UISuperGridItemInfo data)
	{
		gridData = data;
		artifactDataInfo = ( ArtifactDataInfo )data.mDataBase;
		ArtifactTemplateVO artiTempVO = artifactDataInfo.artifactTempVO;
		ArtifactData artiBagInfo = artifactDataInfo.artifactBagInfo;

		// The icon is set twice: first by artifact ID and type, then with the coloured name, icon
		// and grade.
		artifactIconCtrl.SetInfo(artiTempVO.artifactID, (int)EItemType.Artifact, -1, null, true);
		string artifactName = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(artiBagInfo.artifactGrade), StormLocalization.Get(artiTempVO.artifactName));
		artifactIconCtrl.SetInfo(artifactName, 0, artifactDataInfo.artifactTempVO.Icon, artiBagInfo.artifactGrade, 0, null, false, false, -1);
		objAlreadyEquip.SetActive(artiBagInfo.heroKey != 0);
		// The hero wearing the artifact takes precedence; otherwise the template's exclusive hero
		// is shown, and with neither the label is cleared.
		HeroData ownHero1 = HeroDataCenter.GetHeroDataByHeroKey(artiBagInfo.heroKey);
		if(ownHero1 != null)
		{
			lblEquipHeroDes.text = MUtils.GetHeroQualityColor(ownHero1.heroTmpl.star) + "(" + StormLocalization.Get(ownHero1.heroTmpl.nameType) + ")";
		}
		else
		{
			HeroTemplateVO ownHero2 = HeroTemplateVODataCenter.GetTemplateVO(artifactDataInfo.artifactTempVO.ownHero);
			if(ownHero2 != null)
			{
				lblEquipHeroDes.text = string.Format(StormLocalization.Get("HeroChooseEquipmentArtifact_exclusive"), MUtils.GetHeroQualityColor(ownHero2.star), StormLocalization.Get(ownHero2.nameType));
			}
			else
			{
				lblEquipHeroDes.text = string.Empty;
			}
		}

		// The mask object is optional.
		if(notMathMask != null)
		{
			notMathMask.SetActive(!IsMatchHero());
		}

		//设置选中状态
		SetSelectedState(gridData.bSelectedState);
	}

	/// <summary>
	/// Compares the panel's current hero base ID with the artifact template's ownHero, so
	/// HeroChooseEquimentPanel.instance and its detail page's hero must already be set.
	/// </summary>
	public bool IsMatchHero()
	{
		return HeroChooseEquimentPanel.instance.artifactDetailPage.heroData.heroTmpl.baseheroID == 
				artifactDataInfo.artifactTempVO.ownHero;
	}

	public override void SetSelectedState(bool selected)
	{
		// Writing the flag back into the grid data keeps the selection when SetInfo runs again for
		// the same data.
		gridData.bSelectedState = selected;
		selectedBg.SetActive( selected );
	}

	public override void OnClick()
	{
		// The handler receives this control; nothing happens if no handler object or function name
		// is set.
		if (handleObject != null && clickFunctionName != null)
			handleObject.SendMessage(clickFunctionName, this, SendMessageOptions.DontRequireReceiver);
	}
}
