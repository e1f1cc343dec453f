/*
 * Builds one entry per daily-instance type from the templates and shows them in a grid, open types
 * first, each dropping in with a staggered animation. DailyInstanceType holds the per-type values
 * that UIDailyInstanceType cells draw. Without server open status the panel only requests it and
 * draws nothing; RefreshPanel runs the open path again.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DailyInstanceType
{
	public bool isVip = false;
	public bool isVipOk = false;
	public int limitLevel;
	public int openLv;
	public string name;
	public int type;
	public int iconImage;
	public int nameImage;
	public int backTexture;
	public string OpenTimeStr;
	public bool isOpen = false;

	/// <summary>
	/// Sorts open types before closed ones, then by type in descending order within each group:
	/// open 2, open 5 and closed 9 sort as 5, 2, 9.
	/// </summary>
	public static int Compaire(DailyInstanceType d1,DailyInstanceType d2)
	{
		if(d1.isOpen && !d2.isOpen)
			return -1;
		else if(!d1.isOpen && d2.isOpen)
			return 1;

		return d2.type.CompareTo(d1.type);
	}
}

public class UIDailyInstancePanel : UIPanelCtrlBase {
	#region 控件值
	public UISuperGrid instanceItemGrid;
	public GameObject instancePerfab;
    public Transform challegeTimesGroup;
	#endregion

	List<DailyInstanceType> typeList = new List<DailyInstanceType>();
	
	#region 初始化
	protected override void _OnOpen (params object[] obj)
	{
		base._OnOpen (obj);

		if(DailyInstanceDataCenter.openStatus == null)
		{
			WarDailyCGMessage.CG_WarDaily_Info();
			return;
		}

		initData();
		
		RefreshGrid();
		
		SetAnim();
	}
#endregion
	
	public void RefreshPanel()
	{
		_OnOpen(new object[0]);
	}
	

	#region 数据

	void initData()
	{
		typeList.Clear();
		foreach (DailyInstanceTemplateVO d in DailyInstanceTemplateVODataCenter.instance.array) {

			// VIP templates are skipped while the role's VIP level is below vipBattlestart.
			if(d.isVip == 1 && RoleDataCenter.roleInfoData.roleInfoBean.vipLv < StaticDataCenter.GetConstVO().vipBattlestart)
				continue;

			// Templates are grouped by instanceType. The first template of a type sets its fields;
			// later ones can only lower limitLevel.
			DailyInstanceType vo = GetInstanceTypeByType(d.instanceType);

			if(vo == null)
			{
				vo = new DailyInstanceType();
				vo.type			= d.instanceType;
				vo.name			= StormLocalization.Get(d.instanceNameID1);
				vo.limitLevel	= vo.openLv = d.openLv;
				vo.iconImage	= d.icon;
				vo.backTexture	= d.backgroundpic;
				vo.nameImage	= d.background;
				vo.OpenTimeStr  = StormLocalization.Get(d.openNameID);

				vo.isVip = d.isVip == 1;
				
				if(vo.isVip)
				{
					string vip = RoleDataCenter.GetVipPrivilegeTemplateVo().dailyInstanceVip;
					// Membership is a text search for the type number in the VIP privilege string.
					vo.isVipOk = vip.Contains(vo.type.ToString());
				}
				else
				{
					vo.isVipOk = true;
				}
				
				bool levelIsOk = RoleDataCenter.roleInfoData.roleInfoBean.lv >= vo.openLv;
				vo.isOpen = false;
				
				if(DailyInstanceDataCenter.openStatus != null)
				{
					List<int> openTypes = DailyInstanceDataCenter.openStatus.WarDailyTypes;
					for (int i = 0; i < openTypes.Count; i++) {
						if(vo.type == openTypes[i])
						{
							vo.isOpen = true;
							break;
						}
					}
				}

				// A type is open only if the server lists it as open, VIP allows it and the level
				// has reached openLv.
				vo.isOpen = vo.isOpen && vo.isVipOk && levelIsOk;

				typeList.Add(vo);
			}

			// limitLevel ends as the lowest openLv among the type's templates, while openLv keeps
			// the first template's value.
			if(vo.limitLevel > d.openLv)
				vo.limitLevel = d.openLv;
		}

		typeList.Sort(DailyInstanceType.Compaire);
	}

	DailyInstanceType GetInstanceTypeByType(int type)
	{
		if(typeList == null || typeList.Count == 0)
			return null;
		for (int i = 0; i < typeList.Count; i++) {
			if(typeList[i].type == type)
				return typeList[i];
		}
		return null;
	}
	#endregion

	public void RefreshGrid()
	{
		instanceItemGrid.SetInfoList(typeList, instancePerfab, false,false);
	}

	void SetAnim()
	{
		for (int i = 0; i < instanceItemGrid.itemObjList.Count; i++) 
		{
			var target = instanceItemGrid.itemInfoList[i].mPosition;
			// Each cell falls from y 1000 to its grid position. Item i takes 0.5 + 0.3 * (i + 1)
			// seconds, so the first three take 0.8, 1.1 and 1.4 seconds.
			UIAnimCenter.StartAnim(GetInstanceID(),instanceItemGrid.itemObjList[i].transform,new Vector3(target.x,1000,0),target,CurveMethod.Pos_EaseOutElastic,0.5f + 0.3f * (i + 1),null,false);
		}
	}

	void OnDisable()
	{
		// Stops every animation started under this panel's id.
		UIAnimCenter.StopAnim(GetInstanceID());
	}

	public void OnOpenEliteCopy()
	{
        UIPanelManagerLocal.instance.OpenPanel("City/EliteCopyPanel");
	}
}
