/*
 * Shows one hero in a PvP battle list with its buff icons beneath it. Battle events grey the
 * portrait on death or hide the whole item when the second team enters. UpdateBuff grows a pool of
 * icon widgets by cloning the first one and fills them from buff templates. It also keeps a
 * deduplicated copy of the ids for the details popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PvpheroItemCtrl : MonoBehaviour
{
	public void SetInfo(HeroBean heroBean)
	{
		this.portrait.SetPortrait(heroBean.heroId, heroBean.traitLv, heroBean.skinList);
		// Clearing the kept list and passing it in hides every buff icon.
		this.curbuffList.Clear();
		this.UpdateBuff(this.curbuffList);
	}

	public void HeroDie()
	{
		this.portrait.SetGrey(true);
	}

	public void SecondTeamHeroEnter()
	{
		base.gameObject.SetActive(false);
	}

	public void UpdateBuff(List<int> buffList)
	{
		// Duplicates are dropped only in the kept copy; the loops below use buffList as given, so
		// [5, 5] fills two icons.
		this.curbuffList = buffList.Distinct<int>().ToList<int>();
		for (int i = 0; i < this.buffCtrlList.Count; i++)
		{
			this.buffCtrlList[i].name = "buffIcon" + (i + 1);
		}
		// Extra icons are cloned from the first entry, so the list needs at least one prefab icon;
		// clones get reset transforms under the grid.
		for (int i = this.buffCtrlList.Count; i < buffList.Count; i++)
		{
			UIImageCtrl imageCtrl = UnityEngine.Object.Instantiate<UIImageCtrl>(this.buffCtrlList[0]);
			imageCtrl.transform.SetParent(this.buffGrid.transform);
			imageCtrl.transform.localPosition = Vector2.zero;
			imageCtrl.transform.localScale = Vector3.one;
			imageCtrl.transform.localRotation = Quaternion.identity;
			imageCtrl.name = "buffIcon" + (i + 1);
			this.buffCtrlList.Add(imageCtrl);
		}
		for (int i = 0; i < buffList.Count; i++)
		{
			if (buffList != null && i < buffList.Count)
			{
				SkillBuffTemplateVO templateVO = SkillBuffTemplateVODataCenter.GetTemplateVO(buffList[i], true);
				// An id with no template leaves its slot's active state unchanged.
				if (templateVO != null)
				{
					this.buffCtrlList[i].gameObject.SetActive(true);
					// A template whose iconId is 0 or less hides its slot.
					if (templateVO.iconId > 0)
					{
						this.buffCtrlList[i].SetImage(templateVO.iconId);
					}
					else
					{
						this.buffCtrlList[i].gameObject.SetActive(false);
					}
				}
			}
		}
		for (int i = buffList.Count; i < this.buffCtrlList.Count; i++)
		{
			this.buffCtrlList[i].gameObject.SetActive(false);
		}
		// Lays out the active icons again after the show and hide changes above.
		this.buffGrid.Reposition();
	}

	public void ShowAllBuff()
	{
		// The popup receives the deduplicated ids and is anchored to this item.
		this.pvpBuffDetails.SetPvpBuffDetails(this.curbuffList, base.transform);
	}

	public HeroPortraitCtrl portrait;

	public UIGrid buffGrid;

	public PvpBuffDetails pvpBuffDetails;

	public List<UIImageCtrl> buffCtrlList = new List<UIImageCtrl>();

	private List<int> curbuffList = new List<int>();
}
