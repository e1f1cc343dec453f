/*
 * Renders one row of the tower floor-reward grid: the floor condition, up to three reward icons,
 * and one of three buttons for its claim state. The state is Substandard when the row's floor is
 * above the highest floor ever passed, Got when the reward ID is in the passed-reward list, and
 * Get otherwise. HasRewardGot is static so the ranking panel can use the same test to choose which
 * row to select.
 */
using UnityEngine;

public class UIClimbAttainFloorRewardCtrl : UISuperGridItemCtrl
{
	public UILabel labelFloor;
	public UIIconCtrl[] itemCtrlArray;
	public GameObject gotBtn;
	public GameObject getBtn;
	public GameObject substandardBtn;

	/// <summary>
	/// Stays -1 until SetInfo runs; OnGetBtnClicked sends whatever ID was set last.
	/// </summary>
	private int rewardID = -1;

	public override void SetInfo(UISuperGridItemInfo data)
	{
		ItemState state = ItemState.Default;
		LayerRewardTemplateVO vo = (LayerRewardTemplateVO)data.mDataBase;
		this.rewardID = vo.ID;

		labelFloor.text = string.Format(StormLocalization.Get("InfiniteTower_AttainCondition"), vo.reachLayer);

		// Filled slots are packed from the front: with only itemType1 and itemType3 positive,
		// slots 0 and 1 are used and the rest hidden.
		int index = 0;
		if (vo.itemType1 > 0)
		{
			itemCtrlArray[index++].SetInfo(vo.itemID1, vo.itemType1, vo.itemNum1);
		}
		if (vo.itemType2 > 0)
		{
			itemCtrlArray[index++].SetInfo(vo.itemID2, vo.itemType2, vo.itemNum2);
		}
		if (vo.itemType3 > 0)
		{
			itemCtrlArray[index++].SetInfo(vo.itemID3, vo.itemType3, vo.itemNum3);
		}

		for (int i = 0; i < itemCtrlArray.Length; i++)
		{
			itemCtrlArray[i].gameObject.SetActive(i < index);
		}

		if (vo.reachLayer > InfiniteTowerDataCenter.climbInfo.historymaxpass)
		{
			state = ItemState.Substandard;
		}
		else
		{
			if (HasRewardGot(vo.ID))
			{
				state = ItemState.Got;
			}
			else
			{
				state = ItemState.Get;
			}
		}

		getBtn.SetActive(state == ItemState.Get);
		gotBtn.SetActive(state == ItemState.Got);
		substandardBtn.SetActive(state == ItemState.Substandard);
	}

	public static bool HasRewardGot(int id)
	{
		int[] ids = InfiniteTowerDataCenter.climbInfo.passrewardids;
		// Linear search over the claimed IDs; an empty array gives false.
		foreach (int rewardids in ids)
		{
			if (id == rewardids)
			{
				return true;
			}
		}

		return false;
	}

	public void OnGetBtnClicked()
	{
		ClimbCGMessage.CG_Pass_Reward(this.rewardID);
	}
}
