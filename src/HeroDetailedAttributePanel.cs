/*
 * Shows a hero's portrait, level, name, fight power and four base stats. It also shows the 3D
 * model, the quality border, and the story names colored by whether each is finished. _OnOpen
 * accepts either a HeroData or a ClubHeroHelpInfo, and only the latter fills the equipment slots,
 * from its equipment list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HeroDetailedAttributePanel : UIPanelCtrlBase
{
	public HeroPortraitCtrl portrait;

	public UILabel labelLevel;

	public UILabel labelName;

	public UILabel labelPower;

	public UILabel labelHealthy;

	public UILabel labelAttack;

	public UILabel labelPhyDef;

	public UILabel labelMagDef;

	public UITextureCtrl bigBorder;

	public EquipSlotCtrl[] equipSlotArray;

	public UILabel[] fateNameArray;

	public Color fateActivatedColor;

	public Color fateInactiveColor;

	public static HeroDetailedAttributePanel instance;

	protected override void _OnOpen(params object[] obj)
	{
		// The static instance is set here and cleared on close.
		HeroDetailedAttributePanel.instance = this;
		HeroData heroData = obj[0] as HeroData;
		if (heroData != null)
		{
			this.InitUI(heroData.heroTmpl, heroData.heroServerData);
		}
		else
		{
			// Any argument that is not HeroData is treated as ClubHeroHelpInfo; its template is
			// looked up from the hero id.
			ClubHeroHelpInfo clubHeroHelpInfo = obj[0] as ClubHeroHelpInfo;
			HeroTemplateVO templateVO = HeroTemplateVODataCenter.GetTemplateVO((int)clubHeroHelpInfo.heroDetailed.heroId, true);
			this.InitUI(templateVO, clubHeroHelpInfo.heroDetailed);
			this.InitEquipmentOrnament(clubHeroHelpInfo.heroEquipInfoList);
		}
	}

	protected override void _OnClose()
	{
		// Releases the model that InitUI showed.
		DisplayModelManager.Release();
		HeroDetailedAttributePanel.instance = null;
	}

	public void InitUI(HeroTemplateVO heroTemp, HeroAttributeBean heroAttBean)
	{
		// Both must be non-null; otherwise it logs and leaves every label as it was.
		if (heroTemp == null || heroAttBean == null)
		{
			Debug.LogError("InitUI  HeroTemplateVO=" + heroTemp + " HeroAttributeBean=" + heroAttBean);
			return;
		}
		this.portrait.SetPortrait(heroAttBean.skinList, heroTemp, HeroDataCenter.GetHeroStarByHeroId((int)heroAttBean.heroId), 0L, 0, 0);
		this.labelLevel.text = "Lv." + heroAttBean.lv.ToString();
		// The quality color prefix is closed by the NGUI [-] tag.
		this.labelName.text = MUtils.GetHeroQualityColor(0) + StormLocalization.Get(heroTemp.nameType) + "[-]";
		this.labelPower.text = heroAttBean.fightPower.ToString();
		DisplayModelManager.ShowModel(heroTemp.model, false, EmModelDisplayType.HeroPanelHeroDisplayInfo, null, false, 0, true);
		this.labelHealthy.text = heroAttBean.hp.ToString();
		this.labelAttack.text = heroAttBean.attack.ToString();
		this.labelPhyDef.text = heroAttBean.armor.ToString();
		this.labelMagDef.text = heroAttBean.magicResistance.ToString();
		MUtils.AddAttrIcon(this.labelAttack, EmHeroAttributes.Attack);
		MUtils.AddAttrIcon(this.labelHealthy, EmHeroAttributes.HP);
		MUtils.AddAttrIcon(this.labelPhyDef, EmHeroAttributes.PhyDefense);
		MUtils.AddAttrIcon(this.labelMagDef, EmHeroAttributes.MagDefense);
		this.bigBorder.SetTexture(MUtils.GetHeroBigQualityBorderID(heroTemp.reincarnation == 1));
		// finishFateIds is comma separated and storyID pipe separated. An empty or "0" storyID
		// means no stories, and then every fate label is blanked.
		string[] finishFateIds = heroAttBean.finishFateIds.Split(new char[]
		{
			','
		});
		string[] storyIds = new string[0];
		string storyID = heroTemp.storyID;
		if (storyID != string.Empty && storyID != "0")
		{
			storyIds = storyID.Split(new char[]
			{
				'|'
			});
		}
		// Requires no more story ids than labels. Ids are matched as strings: with storyID
		// "101|205" and finishFateIds "205", label 0 gets the inactive color and label 1 the
		// active one. An id that fails to parse becomes 0, and a label whose template is not found
		// is left unchanged.
		for (int i = 0; i < storyIds.Length; i++)
		{
			int id = 0;
			int.TryParse(storyIds[i], out id);
			StoryTemplateVO templateVO = StoryTemplateVODataCenter.GetTemplateVO(id, true);
			if (templateVO != null)
			{
				this.fateNameArray[i].text = StormLocalization.Get(templateVO.storyNameID);
				if (this.IsFateActivityed(storyIds[i], finishFateIds))
				{
					this.fateNameArray[i].color = this.fateActivatedColor;
				}
				else
				{
					this.fateNameArray[i].color = this.fateInactiveColor;
				}
			}
		}
		for (int j = storyIds.Length; j < this.fateNameArray.Length; j++)
		{
			this.fateNameArray[j].text = string.Empty;
		}
	}

	private bool IsFateActivityed(string fateId, string[] activatedFateIdList)
	{
		for (int i = 0; i < activatedFateIdList.Length; i++)
		{
			if (fateId.Equals(activatedFateIdList[i]))
			{
				return true;
			}
		}
		return false;
	}

	public void InitEquipmentOrnament(List<HeroEquipInfo> heroEquipInfoList)
	{
		// Six slots. equipSlotArray is indexed against this array, so it must have no more than
		// six entries.
		bool[] slotFilled = new bool[6];
		foreach (HeroEquipInfo current in heroEquipInfoList)
		{
			int slot;
			// Type 1 is equipment and type 2 ornament. Either template's equipType is a 1-based
			// slot, so equipType 3 fills equipSlotArray[2]. Other types are logged and skipped
			// without marking a slot.
			if (current.type == 1)
			{
				EquipTemplateVO equipTemplate = EquipTemplateVODataCenter.GetTemplateVO(current.templateId, true);
				slot = equipTemplate.equipType;
				this.equipSlotArray[slot - 1].SetEquipWithClubInfo(current, slot);
			}
			else if (current.type == 2)
			{
				OrnamentsTemplateVO ornamentTemplate = OrnamentsTemplateVODataCenter.GetTemplateVO(current.templateId, true);
				slot = ornamentTemplate.equipType;
				this.equipSlotArray[slot - 1].SetEquipWithClubInfo(current, slot);
			}
			else
			{
				Debug.LogError("InitEquipmentOrnament has wrong type=" + current.type);
				continue;
			}
			slotFilled[slot - 1] = true;
		}
		// Slots that no item filled are reset with null and their 1-based slot number.
		for (int i = 0; i < this.equipSlotArray.Length; i++)
		{
			if (!slotFilled[i])
			{
				this.equipSlotArray[i].SetEquipWithSvrInfo(null, i + 1);
			}
		}
	}
}
