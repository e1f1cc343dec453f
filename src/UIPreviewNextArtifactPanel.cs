/*
 * Previews an artifact at other grades, starting one grade above its current grade. _OnOpen picks
 * the artifact passed in, or else the first server artifact, and records the last index of the
 * grade template array. ShowNextArtifact redraws the model, properties, hero-advance requirement,
 * name and skill text for curGrade. The previous and next buttons step curGrade between
 * array[1].grade and array[length].grade and show the arrows only when a further step is possible.
 */
using UnityEngine;

public class UIPreviewNextArtifactPanel : UIPanelCtrlBase 
{

	public UILabel lblArtifactName;//神器名字
	public UILabel lblSkillDes; //神器技能描述
	public UILabel lblHeroAdvance; //神器需求武将进阶
	
	//神器基础属性
	public UIArtifactFiveElementsProperty fiveProperty;
	
	public GameObject leftObj;
	public GameObject rightObj;

	private ArtifactDataInfo artifactDataInfo;
	private int modelId;
	private int curGrade;
	private int length;

	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen(obj);
		if(obj.Length > 0)
		{
			artifactDataInfo = ( ArtifactDataInfo )obj[0];
		}
		else
		{
			artifactDataInfo = ArtifactDataCenter.GetServerArtifactList()[0];
		}

		// An artifact at grade 4 opens showing grade 5.
		curGrade = artifactDataInfo.artifactBagInfo.artifactGrade + 1;
		length = ArtifactGradeTemplateVODataCenter.instance.array.Length-1;

		ShowNextArtifact();

		DisplayModelManager.ShowModel(-1, false, EmModelDisplayType.NormalArtifactInfo);
	}

	private void ShowNextArtifact()
	{
		// With no template for curGrade, the method returns before changing anything, so the
		// previous view stays.
		if(ArtifactDataCenter.GetArtifactGradeTemplateVO(curGrade) == null)
		{
			return;
		}

		modelId = ArtifactDataCenter.GetModelID(curGrade, artifactDataInfo.artifactTempVO);
		DisplayModelManager.ShowArtifactModel(modelId, ArtifactDataCenter.GetArtifactGradeInMode(curGrade, artifactDataInfo), true, EmModelDisplayType.NormalArtifactInfo);

		//如果在神器可进行武将进阶的区间中
		if(curGrade >= ArtifactGradeTemplateVODataCenter.instance.array[1].grade)
		{
			fiveProperty.SetFiveProperty(artifactDataInfo, curGrade-1);

			//需求武将进阶
			ArtifactGradeTemplateVO artiGradeTempVO = ArtifactDataCenter.GetArtifactGradeTemplateVO(curGrade-1);
			lblHeroAdvance.text = string.Format(StormLocalization.Get("ArtifactAdvanceHeroStepLv"), artiGradeTempVO.needHeroAdvance);
		}

		//神器名字
		lblArtifactName.text = MUtils.GetHeroQualityColor(curGrade) + StormLocalization.Get(artifactDataInfo.artifactTempVO.artifactName) + "[-]";
		//神器技能描述
		lblSkillDes.text = ArtifactDataCenter.GetArtifactSkillDes(artifactDataInfo.artifactTempVO, curGrade);

		// Each arrow hides at its end of the range, matching the bounds checked by the buttons.
		leftObj.SetActive((curGrade > ArtifactGradeTemplateVODataCenter.instance.array[1].grade));
		rightObj.SetActive((curGrade < ArtifactGradeTemplateVODataCenter.instance.array[length].grade));
	}

	//上一阶数据预览
	public void OnPreArtifactBtnClicked()
	{
		// A step is taken only inside the range, so curGrade never moves past the first or last
		// entry.
		if(curGrade > ArtifactGradeTemplateVODataCenter.instance.array[1].grade)
		{
			curGrade--;
			ShowNextArtifact();
		}
	}

	//下一阶数据预览
	public void OnNextArtifactBtnClicked()
	{
		if(curGrade < ArtifactGradeTemplateVODataCenter.instance.array[length].grade)
		{
			curGrade++;
			ShowNextArtifact();
		}
	}
}
