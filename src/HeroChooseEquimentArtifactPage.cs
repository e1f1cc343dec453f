/*
 * Shows the details of one artifact for a hero's equipment slot and turns button presses into
 * equip, replace and remove requests. SetData stores the slot, hero and chosen artifact, and
 * showOrnmentGridItemDetail then fills the icon, skill text, owner label and property panels and
 * picks which one of the three action buttons is visible. The click handlers read heroData and
 * curSlectedArtifactData and send ArtifactCGMessage.CG_Equip_Artifact. They also set
 * isArtifactBtnClicked and store the hero's key and current attack in HeroDataCenter for the fight
 * value animation. The strengthen and refine buttons open other panels with the selected artifact
 * as their argument.
 */
using UnityEngine;

public class HeroChooseEquimentArtifactPage : MonoBehaviour
{
	public UIEquipDetailGrid artifactDetailGrid;//神器格子
	public UIIconCtrl artifactIconCtrl;
	public UILabel lblDeityDes;//神级说明
	public UILabel lblEquipHeroName;//归属人名字
	public UIArtifactFiveElementsProperty fiveProperty;
	public UIArtifactRefineProperty refineProperty;
	public GameObject artifactXieXiaBtn;
	public GameObject artifactTiHuanBtn;
	public GameObject artifactZhuangBeiBtn;

	[HideInInspector]
	public HeroData heroData;
	[HideInInspector]
	public EmEquipPosition equipPosition;
	/// <summary>
	/// Compared by artifactKey against the selected artifact to pick the buttons; when it is null
	/// only the equip button shows, and the remove handler does nothing.
	/// </summary>
	[HideInInspector]
	public ArtifactDataInfo artifactData;
	[HideInInspector]
	public ArtifactDataInfo curSlectedArtifactData;
	/// <summary>
	/// Reset to false by SetData and set to true by the handlers that send an equip request.
	/// </summary>
	[HideInInspector]
	public bool isArtifactBtnClicked = false;

	//关闭面板
	public void CloseThisPanel()
	{
		gameObject.SetActive(false);
	}
	public void SetData(EmEquipPosition pos, ArtifactDataInfo data,HeroData herodata)
	{
		// Shows the page and clears the request flag; it does not fill any label, which is left to
		// showOrnmentGridItemDetail.
		gameObject.SetActive(true);
		isArtifactBtnClicked = false;
		curSlectedArtifactData = null;
		equipPosition = pos;
		heroData = herodata;
		curSlectedArtifactData = data;
	}
    /// <summary>
    /// 展示实力查看页面
    /// </summary>
    public void showOrnmentGridItemDetail(ArtifactDataInfo data)
	{
		ArtifactDataInfo _itemData = data;
		curSlectedArtifactData = _itemData;
		ArtifactTemplateVO _tempData = _itemData.artifactTempVO;
		// All three buttons are hidden first, so exactly one is shown after the branch below:
		// remove when the selected artifact has the same artifactKey as artifactData, replace when
		// the keys differ, equip when artifactData is null.
		artifactXieXiaBtn.gameObject.SetActive(false);
		artifactTiHuanBtn.gameObject.SetActive(false);
		artifactZhuangBeiBtn.gameObject.SetActive(false);
		if (artifactData != null)
		{
			if (curSlectedArtifactData.artifactBagInfo.artifactKey == artifactData.artifactBagInfo.artifactKey)
			{
				artifactXieXiaBtn.gameObject.SetActive(true);
			}
			else
			{
				artifactTiHuanBtn.gameObject.SetActive(true);
			}
		}
		else
		{
			artifactZhuangBeiBtn.gameObject.SetActive(true);
		}
		// When the template is missing, only the buttons and the grid are updated; the icon, texts
		// and property panels keep what they showed before.
		if (_tempData != null)
		{
			artifactIconCtrl.SetInfo(_itemData.artifactTempVO.artifactID, (int)EItemType.Artifact, -1, null, true);
			if (lblDeityDes != null)
			{
				lblDeityDes.text = ArtifactDataCenter.GetArtifactSkillDes(_tempData, _itemData.artifactBagInfo.artifactGrade);
			}
			// The name is wrapped in the grade's quality color and closed with [-], the NGUI tag
			// that ends a color.
			string name = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(_itemData.artifactBagInfo.artifactGrade), 
				StormLocalization.Get(_tempData.artifactName));
			artifactIconCtrl.SetInfo(name, 0L, _itemData.artifactTempVO.Icon, _itemData.artifactBagInfo.artifactGrade, 0, null, false);

            // The owner line prefers the hero that holds this artifact by heroKey; failing that it
            // names the exclusive hero from the artifact template, and it is blank when neither is
            // found.
            HeroData _heroData = HeroDataCenter.GetHeroDataByHeroKey(curSlectedArtifactData.artifactBagInfo.heroKey);
			if (_heroData != null)
			{
				lblEquipHeroName.text = string.Format(StormLocalization.Get("HeroChooseEquipmentArtifact_AreadyEquip"), 
					MUtils.GetHeroQualityColor(_heroData.heroTmpl.star), 
					StormLocalization.Get(_heroData.heroTmpl.nameType));
			}
			else 
			{
				HeroTemplateVO artifactEquipHeroVO = HeroTemplateVODataCenter.GetTemplateVO(curSlectedArtifactData.artifactTempVO.ownHero);
				if (artifactEquipHeroVO != null)
				{
					lblEquipHeroName.text = string.Format(StormLocalization.Get("HeroChooseEquipmentArtifact_exclusive"),
						MUtils.GetHeroQualityColor(artifactEquipHeroVO.star),
						StormLocalization.Get(artifactEquipHeroVO.nameType));
				}
				else
				{
					lblEquipHeroName.text = string.Empty;
				}
			}

			// Both property panels read curSlectedArtifactData, which was set at the top of this
			// method.
			SetStrengthPropertyAttData();
			SetRefinePropertyAttData();
		}

		// The grid is updated whether or not the template was found.
		artifactDetailGrid.UpdateGrid();
	}

	/// <summary>
    /// 设置强化属性
    /// </summary>
    public void SetStrengthPropertyAttData()
	{
		// Passes the selected artifact with false; the advance panel calls the same method with
		// true.
		fiveProperty.SetFiveProperty(curSlectedArtifactData, false);
	}

    /// <summary>
    /// 设置精炼属性
    /// </summary>
    public void SetRefinePropertyAttData()
	{
		refineProperty.SetRefineProperty(curSlectedArtifactData, true);
	}

	/// <summary>
	/// 增强界面
	/// </summary>
	public void OnBtnArtifactQiangHuaClicked()
	{
		if(curSlectedArtifactData != null)
		{
			// The detail panel opens before the equipment choice panel is closed; the refine
			// handler below leaves that panel open.
			UIPanelManagerLocal.instance.OpenPanel("City/ArtifactDetailsPanel", curSlectedArtifactData);
			UIPanelManagerLocal.instance.ClosePanel("City/HeroChooseEquimentPanel");
		}
	}

	/// <summary>
	/// 精炼界面
	/// </summary>
	public void OnBtnArtifactJingLianClicked()
	{
		if(curSlectedArtifactData != null)
		{
			UIPanelManagerLocal.instance.OpenPanel("City/ArtifactRefinePanel", curSlectedArtifactData);
		}
	}

    /// <summary>
    /// 替换装备
    /// </summary>
    public void OnBtnTiHuanClicked()
	{
		if(curSlectedArtifactData != null)
		{
			isArtifactBtnClicked = true;
			// Replacing sends the same equip message as equipping, with the selected key, but
			// without comparing the hero's base ID with the artifact's owner.
			ArtifactCGMessage.CG_Equip_Artifact(heroData.heroServerData.key, curSlectedArtifactData.artifactBagInfo.artifactKey);

			//使用来fightvalue显示的神器动画:用来记录原始攻击力
			HeroDataCenter.equipmentChangedHeroKey = heroData.heroServerData.key;
		    HeroDataCenter.equipmentChangedHeroTDAtk = HeroDataCenter.GetHeroTDAttack(heroData.heroServerData.heroId, heroData.heroServerData.stepLv, heroData.heroServerData.lv, heroData.heroServerData.key);
        }
	}

	/// <summary>
	/// 装备
	/// </summary>
	public void OnBtnZhuangBeiClicked()
	{
		if(curSlectedArtifactData != null)
		{
            //判断英雄和神器的归属关系
            if (heroData.heroTmpl.baseheroID == curSlectedArtifactData.artifactTempVO.ownHero)
            {
                // Only a hero whose base ID equals the artifact template's ownHero may equip it;
                // otherwise a tip is popped and nothing is sent.
                ArtifactCGMessage.CG_Equip_Artifact(heroData.heroServerData.key, curSlectedArtifactData.artifactBagInfo.artifactKey);
                isArtifactBtnClicked = true;

                //使用来fightvalue显示的神器动画:用来记录原始攻击力
                HeroDataCenter.equipmentChangedHeroKey = heroData.heroServerData.key;
                HeroDataCenter.equipmentChangedHeroTDAtk = HeroDataCenter.GetHeroTDAttack(heroData.heroServerData.heroId, heroData.heroServerData.stepLv, heroData.heroServerData.lv, heroData.heroServerData.key);
			}
            else
            {
                UIPopTipsManager.PopText(StormLocalization.Get("Artifact_OnlyEquipOn_OwnHero"), true, "ffffff");
            }
        }
	}

	/// <summary>
	/// 卸下
	/// </summary>
	public void OnBtnXieXiaClicked()
	{
        // Removal needs artifactData to be set and uses the same ownership check as equipping; it
        // sends 0 in place of an artifact key.
        if (artifactData != null)
        {
            //判断英雄和神器的归属关系
            if (heroData.heroTmpl.baseheroID == curSlectedArtifactData.artifactTempVO.ownHero)
            {
                ArtifactCGMessage.CG_Equip_Artifact(heroData.heroServerData.key, 0);

                //使用来fightvalue显示的神器动画:用来记录原始攻击力
                HeroDataCenter.equipmentChangedHeroTDAtk = HeroDataCenter.GetHeroTDAttack(heroData.heroServerData.heroId, heroData.heroServerData.stepLv, heroData.heroServerData.lv, heroData.heroServerData.key);

                isArtifactBtnClicked = true;
                HeroDataCenter.equipmentChangedHeroKey = heroData.heroServerData.key;
			}
            else
            {
                UIPopTipsManager.PopText(StormLocalization.Get("Artifact_OnlyEquipOn_OwnHero"), true, "ffffff");
            }
        }
    }
}
