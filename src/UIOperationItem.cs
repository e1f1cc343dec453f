/*
 * Grid item for one entry in the operation activity list. SetInfo reads the activity data, starts
 * the countdown to its end time, sets both titles, picks the badge from isHot, loads the normal
 * and selected icons and registers a red point. SetSelectedState toggles the highlight.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIOperationItem : UISuperGridItemCtrl
{
	public UILabel title;
	public UILabel title2;
	public UIImageCtrl normalIcon;
	public UIImageCtrl selectedIcon;
	public OperationActiviyData operationData;
	public GameObject selected;
	public GameObject hot;
	public GameObject chaozhi;
	public GameObject xianshi;
	public GameObject redpoint;
	public UICountDownTimer countDownTimer;//倒计时计时器

	public UIOperationItem() : base() { }

	public override void SetInfo(UISuperGridItemInfo data)
	{
		// The highlight is cleared on every fill; selection is applied later through
		// SetSelectedState.
		selected.SetActive(false);

		operationData = data.mDataBase as OperationActiviyData;
		if(operationData != null)
		{
			// With no list data, the item keeps whatever it showed before.
			if(operationData.activityListData == null) return;
			countDownTimer.StartCountDown(operationData.activityListData.endTime - SystemDataCenter.GetServerTime(), null, string.Empty);
			title.text = StormLocalization.Get( operationData.activityListData.activityName + "_01");
			title2.text = StormLocalization.Get( operationData.activityListData.activityName + "_01");
			hot.SetActive(operationData.activityListData.isHot > 0);
			// isHot 0–3 picks at most one of the hot, chaozhi and xianshi badges. Any other value
			// hides only hot and leaves the other two as they were.
			if(operationData.activityListData.isHot == 0)
			{
				hot.SetActive(false);
				chaozhi.SetActive(false);
				xianshi.SetActive(false);
			}
			else if(operationData.activityListData.isHot == 1)
			{
				hot.SetActive(true);
				chaozhi.SetActive(false);
				xianshi.SetActive(false);
            }
			else if(operationData.activityListData.isHot == 2)
			{
				hot.SetActive(false);
				chaozhi.SetActive(true);
				xianshi.SetActive(false);
			}
			else if(operationData.activityListData.isHot == 3)
			{
				hot.SetActive(false);
				chaozhi.SetActive(false);
				xianshi.SetActive(true);
            }
			else
			{
				hot.SetActive(false);
			}
			// activityPic is a '|'-separated id list; with three or more ids, index 1 is the
			// normal icon and index 2 the selected icon. Shorter lists leave the icons unchanged.
			List<int> iconIDs = MUtils.SplitToIntList(operationData.activityListData.activityPic, '|');
			if(iconIDs.Count >= 3)
			{
				normalIcon.SetImage( iconIDs[1]);
				selectedIcon.SetImage( iconIDs[2]);
			}
			// The red point key is the OperationActivity type name followed by the activity id;
			// without a UIRedPoint component on this object, nothing is registered.
			SetRedpoint (EmRedPointType.OperationActivity.ToString () + operationData.activityListData.activityId);
		}
	}

	public override void SetSelectedState(bool tf)
	{
		base.SetSelectedState(tf);
		selected.SetActive(tf);
	}
		
	private void SetRedpoint( string eventkey)
	{
		UIRedPoint tmpRedPointCtrl = gameObject.GetComponent <UIRedPoint>();
		if(tmpRedPointCtrl != null)
		{
			tmpRedPointCtrl.isEnabled = true;
			tmpRedPointCtrl.redPointImage = redpoint;
			tmpRedPointCtrl.eventkey = eventkey;
			RedPointManager.GetInstance().eventDispatcher.RegisterEvent(eventkey, tmpRedPointCtrl.HandleRedPoint);
		}
	}
}
