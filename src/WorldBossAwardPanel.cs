/*
 * Displays the world boss rewards. Opening the panel activates it and then rebuilds its contents:
 * the award control gets the configured kill-gift item, and the grid gets one entry per reward
 * template row. Closing the panel only deactivates it.
 */
using UnityEngine;


using System.Collections.Generic;



public class WorldBossAwardPanel : MonoBehaviour

{

	public UISuperGrid gridAward;

	public GameObject prefabAwardItem;

	public AwardCtrl awardCtrl;



	public WorldBossAwardPanel ()

	{

	}



	public void OpenPanel()

	{

			this.gameObject.SetActive(true);

			ShowAwardPanel();

	}



	public void ClosePanel()

	{

			this.gameObject.SetActive(false);

	}



	void ShowAwardPanel()

	{

			RefreshAwardGrid ();

	}



	void RefreshAwardGrid()

	{

			gridAward.ClearObjList(true);

			RewardData data = new RewardData();

			data.rewardKind = (int)EItemType.NormalItem;

			data.rewardId = StaticDataCenter.GetConstVO().worldBossKillgift;

			data.rewardCount = 0;

			awardCtrl.SetRewardData(data);



			List<BossAwardData> list = new List<BossAwardData>();

			// Entries keep the template array's order. An empty array leaves the grid empty.
			foreach (var item in WorldBossRewardTemplateVODataCenter.instance.array) {

					BossAwardData info = new BossAwardData();

					info.rewardInfo = item;

					list.Add(info);

			}

			gridAward.SetInfoList<BossAwardData>(list, prefabAwardItem,false,false);



	}



}
