/*
 * Fills the PvP start panel for one player. A coroutine waits until the end of the frame, then
 * writes the name, level, VIP badges and summed fight capacity, shows the beast icon and one
 * portrait per hero, and shows or hides the first-move marker. The total from GetFightCap decides
 * both the capacity text and whether the portraits are replaced by the boss head.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PvpPanelStartInfo : MonoBehaviour
{
	public IEnumerator Init(PvpPlayerInfo info, bool showFirst)
	{
		// Widgets are only touched after this wait, so Init must be driven as a coroutine; calling
		// it without iterating the enumerator changes nothing.
		yield return new WaitForEndOfFrame();
		this.labelName.text = info.name;
		this.bluevipCtrl.SetBlueVipInfo(info.showBuleVipLevel, info.showBuleVipState, info.showYellowVipLevel, info.showYellowVipState);
		this.labelLevel.text = "Lv." + info.level.ToString();
		this.fightCap = this.GetFightCap(info.heroBeanList);
		// A total of exactly -1, for example a single hero whose fightCap is -1, is shown as
		// question marks instead of a number.
		if (this.fightCap == -1L)
		{
			this.labelFightCap.text = "???????";
		}
		else
		{
			this.labelFightCap.text = this.fightCap.ToString();
		}
		// The boss case needs both a hidden total and the matching PvP type; a hidden total in any
		// other type only hides the number.
		this.isHitPlannnerBoss = (this.fightCap == -1L && PvpDataCenter.pvpType == EmPVPType.HitPlannner);
		if (info.godBeast != null && info.godBeast.petId > 0)
		{
			PetTemplateVO petTemplateVO = PetTemplateVODataCenter.GetTemplateVO(info.godBeast.petId, true);
			this.beastCtrl.SetIcon(petTemplateVO);
			this.beastCtrl.gameObject.SetActive(true);
		}
		else
		{
			this.beastCtrl.gameObject.SetActive(false);
		}
		if (info.heroBeanList.Count == 0)
		{
			Debug.LogError("There is no hero in list.");
		}
		// The creator supplies the portrait list on each call, and its size caps how many heroes
		// can be shown.
		this.heroCtrls = this.ctrlCreator.Create();
		for (int i = 0; i < info.heroBeanList.Count; i++)
		{
			if (i >= this.heroCtrls.Count)
			{
				Debug.LogError("Too many(" + info.heroBeanList.Count + ") actors in list.");
				break;
			}
			this.heroCtrls[i].gameObject.SetActive(true);
			this.heroCtrls[i].SetPortrait(info.heroBeanList[i].heroId, info.heroBeanList[i].traitLv, info.heroBeanList[i].skinList);
			// In the boss case each portrait just set from hero data is overwritten with the
			// current boss head and the player's name, coloured with quality 0; "[-]" closes that
			// colour markup.
			if (this.isHitPlannnerBoss)
			{
				anniversaryBossTemplateVO bossVO = HitPlannnerDataCenter.GetCurPlannnerVO();
				if (bossVO != null)
				{
					HeroTemplateVO heroTemplateVO = HeroTemplateVODataCenter.GetTemplateVO(bossVO.heroId, true);
					if (heroTemplateVO != null)
					{
						string heroName = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(0), info.name);
						this.heroCtrls[i].SetPortrait(heroName, bossVO.headPortrait, 0L);
					}
				}
			}
		}
		// Slots past the hero count are hidden, so three heroes in five slots leave slots 4 and 5
		// inactive.
		for (int i = info.heroBeanList.Count; i < this.heroCtrls.Count; i++)
		{
			this.heroCtrls[i].gameObject.SetActive(false);
		}
		this.goFirst.SetActive(showFirst);
	}

	/// <summary>
	/// Plain sum of each hero's fightCap; an empty list gives 0.
	/// </summary>
	public long GetFightCap(List<HeroBean> list)
	{
		long total = 0L;
		for (int i = 0; i < list.Count; i++)
		{
			total += list[i].fightCap;
		}
		return total;
	}

	public UILabel labelName;

	public UILabel labelLevel;

	public UILabel labelFightCap;

	public GameObject goFirst;

	public BeastIconCtrl beastCtrl;

	public UIBlueDiamondCtrl bluevipCtrl;

	public PvpPanelStartHeroCtrlCreator ctrlCreator;

	public List<HeroPortraitCtrl> heroCtrls;

	[HideInInspector]
	public long fightCap;

	private bool isHitPlannnerBoss;
}
