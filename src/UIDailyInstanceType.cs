/*
 * Draws one daily-instance type cell: icon, name, VIP limit, open or locked state and remaining
 * fight count, and opens the stage panel on click. SetInfo first subscribes to count updates and
 * requests them, then fills the widgets and rebinds the red point to this type. Count replies
 * redraw the times label through RefreshChallengeTimes.
 */
using UnityEngine;

public class UIDailyInstanceType : UISuperGridItemCtrl {

	public UIImageCtrl image;
	public UILabel nameLabel;
	public UILabel notOpenNameLab;
	public GameObject enterObj;
	public GameObject vipUIGroup;
	public UILabel vipLimitTip;
	public UILabel openCondition;
	public DailyInstanceType instanceType;
	public UILabel times;
	public GameObject iconEffect;
	public GameObject notOpenObj;

	UIRedPointServerCondition redpointServ;

	/// <summary>
	/// Set after the first subscription, so later SetInfo calls only request the counts again.
	/// </summary>
	bool isAddMsg = false;
	public override void SetInfo (UISuperGridItemInfo data)
	{
		instanceType = data.mDataBase as DailyInstanceType;

		// This runs before the null check; AddTimesMsg returns on its own when the payload is not
		// a DailyInstanceType.
		AddTimesMsg();

		if(instanceType == null)
			return;

		image.SetImage(instanceType.iconImage);
		nameLabel.text = instanceType.name;
		notOpenNameLab.text = instanceType.name;
		
		enterObj.SetActive(instanceType.isOpen);

		vipUIGroup.SetActive(instanceType.isVip);
		if(instanceType.isVip)
		{
			if(!instanceType.isVipOk)
			{
				// The VIP text is filled only when the unlocking VIP level is above the role's;
				// otherwise it is cleared.
				int openVip = GetUnlockVipLv(instanceType.type);
				if(openVip > RoleDataCenter.roleInfoData.roleInfoBean.vipLv)
				{
					vipLimitTip.text = string.Format(StormLocalization.Get("DailyInstance_VIPLimit"),openVip);
				}
				else
				{
					vipLimitTip.text = string.Empty;
				}
			}
			else
			{
				vipLimitTip.text = string.Empty;
			}
		}

		if(instanceType.isOpen)
		{
			notOpenObj.SetActive(false);
			iconEffect.SetActive(true);
			openCondition.gameObject.SetActive(false);
			times.transform.parent.gameObject.SetActive(true);
			times.text = StormLocalization.Get(string.Empty) + 1;
		}
		else
		{
			notOpenObj.SetActive(true);
			iconEffect.SetActive(false);
			times.transform.parent.gameObject.SetActive(false);
			// A closed type shows the level requirement while the role is below openLv, and a
			// different localized reason otherwise.
			if (instanceType.openLv > RoleDataCenter.GetLevel())
            {
                openCondition.text = string.Format(StormLocalization.Get("D_Function_Daily_btn01"), instanceType.openLv);
            }
            else 
            {
                openCondition.text = StormLocalization.Get("SifOpendate");
            }
			openCondition.gameObject.SetActive(true);
		}

		if(redpointServ == null)
		{
			redpointServ = gameObject.GetComponent<UIRedPointServerCondition>();
		}
		if( redpointServ != null)
		{
			// Unregistering before the key and parameter change lets a reused cell follow its new
			// type.
			redpointServ.UnRegister();
			redpointServ.eventkey = EmRedPointType.DailyInstance.ToString();
			redpointServ.SetParams(instanceType.type);
			redpointServ.Register();
		}
	}

	void AddTimesMsg()
	{
		if(instanceType == null)
			return;

		if(!isAddMsg)
		{
			DynamicDataCenter.RequestData(EmDataType.DAILY_INSTANCE_CHALLEGE_TIME, new DynamicDataCenter.DataReceiveDelegate(RefreshChallengeTimes), true);
		}
		WarDailyCGMessage.CG_WarDaily_ChallengeTimes(instanceType.type,true);

		isAddMsg = true;
	}

	void RefreshChallengeTimes(params  object[] paras)
	{
		if(instanceType == null)
			return;
		var currentSubCustom = DailyInstanceDataCenter.GetSubCustomsCountData(instanceType.type);

		if(currentSubCustom == null)
			return;
		
		// When no fights are left the count is drawn in the [ff1800] color tag, as
		// remaining/total.
		var finalCount = currentSubCustom.surplusFightCount > 0 ? "{0}" : "[ff1800]{0}[-]";
		times.text = string.Format(finalCount,currentSubCustom.surplusFightCount.ToString() + "/" + DailyInstanceDataCenter.DailyInstanceAllTimes(instanceType.type));
	}

	//VIP数据
	int GetUnlockVipLv(int t)
	{
		// Returns the vipLv of the first VIP template whose dailyInstanceVip text contains the
		// type number, or 0 if none does.
		foreach(VipPrivilegeTemplateVO vo in VipPrivilegeTemplateVODataCenter.instance.array)
		{
			if(vo.dailyInstanceVip.Contains(instanceType.type.ToString()))
			{
				return vo.vipLv;
			}
		}
		return 0;
	}

	public void OnInstanceItemClick () 
	{
		TDDebug.LogUI("OnInstanceItemClick");
        // Checks limitLevel, the lowest openLv among the type's templates. On success it passes
        // this DailyInstanceType as the only argument, which UIDailyInstanceChoice._OnOpen reads
        // as obj[0].
        if (instanceType.limitLevel <= RoleDataCenter.roleInfoData.roleInfoBean.lv)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/DailyInstanceChoice", instanceType);
        }
        else {
            MUtils.ShowNotice(StormLocalization.Get("DialyInstanceLevelNotice"));
        }
	}
}
