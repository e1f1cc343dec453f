/*
 * Fills a boss damage ranking view: Show finds the local player's entry by role key, shows its
 * rank and damage (or a no-rank text and 0 when absent), binds the full list to the grid, and
 * clicking a row requests that player's info.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClubBossRankUIPanel : MonoBehaviour
{
	public UILabel  lblMyRank,lblMyDamage;
	public UISuperGrid rankGrid;
	public TotalRankingItemClubWorldBossUI rankItem;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void Show(List<BossHurtRank> roleList)
	{
		BossHurtRank myData = null;
		foreach(var role in roleList)
		{
			if(role.rolekey == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
			{
				myData = role;
				break;
			}
		}

		if (myData != null)
		{
			lblMyRank.text = myData.ranking.ToString();
			lblMyDamage.text = myData.hurt.ToString();
		}
		else
		{
			lblMyRank.text = StormLocalization.Get("Impress_lable_NoRank");
			lblMyDamage.text = "0";
		}

		rankGrid.SetInfoList<BossHurtRank>(roleList,rankItem.gameObject);

		// The callback is given by name, so this string must match onItemClick below.
		rankGrid.SetCallBackFunction(gameObject,"onItemClick");
	}


	void onItemClick(TotalRankingItemClubWorldBossUI item)
	{
		OtherPlayerDataCenter.RequireOtherPlayInfo(item.bossData.rolekey);
	}

	public void ClickClose()
	{
		gameObject.SetActive(false);
	}
}
