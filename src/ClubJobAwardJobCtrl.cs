/*
 * Tab item for one club job in the job award view; it shows the job name and turns on its
 * highlight when that job type is the one ClubJobAwardDataCenter has selected.
 */
using UnityEngine;

public class ClubJobAwardJobCtrl : UISuperGridItemCtrl 
{
	public GameObject selectedTab;
	public ClubJobTab clubJobTab;
	public UILabel jobName;

	public override void SetInfo (UISuperGridItemInfo data)
	{
		base.SetInfo (data);
		clubJobTab = (ClubJobTab)data.mDataBase;
		jobName.text = clubJobTab.jobName;

		UpdateStatus ();
	}

	public void UpdateStatus()
	{
		selectedTab.SetActive(ClubJobAwardDataCenter.currentSelectJobType == clubJobTab.jobType);
	}
}
