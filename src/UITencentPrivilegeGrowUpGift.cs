/*
 * Wraps each activity item in an OperationCondition paired with the shared activity list data. It
 * sorts them and hands the list to the grid, which builds its rows from growupPrefab.
 */
using UnityEngine;

public class UITencentPrivilegeGrowUpGift : MonoBehaviour
{
	public UISuperGrid growupGrid = null;

	public GameObject growupPrefab	= null;

	public void OnOpen (OperationActiviyData baseData)
	{
		gameObject.SetActive(true);

		System.Collections.Generic.List<ActivityItemBean> conditions = baseData.activityItemDetail.activityItemBeanList;

		System.Collections.Generic.List<OperationCondition> infos = new System.Collections.Generic.List<OperationCondition>();

		foreach (ActivityItemBean subActivity in conditions)
		{
			OperationCondition operationCondition = new OperationCondition();

			operationCondition.activityItemBean = subActivity;
			
			operationCondition.activityList = baseData.activityListData;


			infos.Add(operationCondition);
		}
		// The order comes from OperationCondition's own comparison, not from the order of the
		// incoming list.
		infos.Sort();
		if (infos.Count == 0)
		{
			// With no items, the grid's existing objects are cleared before the empty list is set.
			growupGrid.ClearObjList (true);
		}
		
		growupGrid.SetInfoList<OperationCondition>(infos,growupPrefab,false,true);
	}

	public void OnClose()
	{
		gameObject.SetActive(false);
	}
}
