/*
 * Confirmation panel for splitting or rebirthing items. On open it registers four data callbacks,
 * builds the SmelterInfo request list from the arguments and sends a preview request. The preview
 * reply fills the reward grid. OnConfirmClick checks the high-grade toggle and the diamond balance
 * before sending the real request, and that reply closes the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIRetrieveResultItem : UISuperGridItemCtrl
{
	public AwardCtrl award;
	public override void SetInfo(UISuperGridItemInfo _data)
	{
		RetrieveShowInfo info = (RetrieveShowInfo)_data.mDataBase;
		if(info != null && info.rewardData != null)
		{
			// A fresh RewardData carrying only kind, id and count is handed to the award widget; a
			// null entry leaves the cell as it was.
			RewardData rd = new RewardData();
			rd.rewardKind = info.rewardData.rewardKind;
			rd.rewardId = info.rewardData.rewardId;
			rd.rewardCount = info.rewardData.rewardCount;
			award.SetRewardData(rd, false, false);
		}
	}
}	

public class RetrieveShowInfo
{
	public RewardData rewardData;
}

public class UIRetrieveResultPanel : UIPanelCtrlBase
{
	///UI
	public UISuperGrid grid;
	public GameObject rewardPerfab;
	public UILabel title;
	public UILabel lblConfirm;
	
	public UIToggle confirmToggle;	
	
	public UIButton3 btnConfirm;
	public GameObject confirmGroup;
	
	///数据
	private string myName;
	private ERetrieveType type;
	private ERetrieveItemType itemType;

	private List<ItemInfo> itemList = null;
	private List<SmelterInfo> smelterList = null;
	
	///判断数据
	private int costNum = 0;
	
	private  bool isConfirmToggle = false;

	private  bool isHaveNb = false;  ///检查是否有N档及以上物品
	
	private  EItemType nbItemType;	 ///指定是检查什么类型物品
	
	protected override void _OnOpen(params object[] obj)
    {						
		base._OnOpen(obj);
		
		////请求数据，确保界面接收消息打开对界面有效
		DynamicDataCenter.RequestData(EmDataType.RETRIEVE_REBRON, ReceiveRebron, true);
		DynamicDataCenter.RequestData(EmDataType.RETRIEVE_SPLIT, ReceiveSplit, true);		
		DynamicDataCenter.RequestData(EmDataType.RETRIEVE_SHOW_REBRON, ReceiveShowRebron, true);
		DynamicDataCenter.RequestData(EmDataType.RETRIEVE_SHOW_SPLIT, ReceiveShowSplit, true);
		
		// Arguments are positional: name, retrieve type, item type, item list, then diamond cost.
		myName = (string)obj[0];
		type = (ERetrieveType)obj[1];
		itemType = (ERetrieveItemType)obj[2];
		itemList = (List<ItemInfo>)obj[3];		
		costNum = (int)obj[4];
		
		///组装消息用的列表
		smelterList = new List<SmelterInfo>();
		foreach(ItemInfo itemInfo in itemList)
		{
			SmelterInfo smelterInfo = new SmelterInfo();
			smelterInfo.key = itemInfo.key;
			smelterInfo.itemType = itemInfo.itemType;
			smelterInfo.count = itemInfo.count;			
			smelterList.Add(smelterInfo);
		}
				
		title.text = myName;
		
		///N档及以上物品检查
		SetNbInfo();
		
		
		// Only Split and Rebron send a preview; any other type leaves the grid empty.
		switch(type)
		{
		case ERetrieveType.Split:			
			SmelterCGMessage.CG_Smelter_Show_Decompose((int)itemType, smelterList, true);
			break;
		case ERetrieveType.Rebron:			
			SmelterCGMessage.CG_Smelter_Show_Recover((int)itemType, smelterList, true);
			break;
		default:
			break;
		}	
			
		// The grid starts with a null list until the preview reply arrives.
		RefreshData(null);			
	}
	
	protected override void _OnClose()
    {        
		base._OnClose();
		
		// The toggle is reset and IsNbCheck is removed, because SetNbInfo adds the handler again
		// on each split open.
		this.confirmToggle.value = false;
		EventDelegate.Remove(confirmToggle.onChange, IsNbCheck);
		
		DynamicDataCenter.RemoveCallBack(EmDataType.RETRIEVE_REBRON, ReceiveRebron);
		DynamicDataCenter.RemoveCallBack(EmDataType.RETRIEVE_SPLIT, ReceiveSplit);	
		DynamicDataCenter.RemoveCallBack(EmDataType.RETRIEVE_SHOW_REBRON, ReceiveShowRebron);
		DynamicDataCenter.RemoveCallBack(EmDataType.RETRIEVE_SHOW_SPLIT, ReceiveShowSplit);
    }
	
	private void SetNbInfo()		
	{
		if(this.type == ERetrieveType.Split)
		{
			isHaveNb = IsHaveNbItemEquip();
			if(isHaveNb)
			{
				// With a high-grade item the button, the stored flag and the toggle all start off,
				// so the player must tick the toggle before confirming.
				btnConfirm.isEnabled = isConfirmToggle = this.confirmToggle.value =  false;
			}
			else
			{
				confirmToggle.value = false;
				btnConfirm.isEnabled = true;				
			}
			confirmGroup.SetActive(isHaveNb);
			
			// nbItemType is the type of the last item IsHaveNbItemEquip examined, so the prompt
			// text follows that item.
			switch(this.nbItemType)
			{
			case EItemType.HeroDebris:			
			case EItemType.Hero:	
			case EItemType.HeroDebrisNotSingle:
				lblConfirm.text = StormLocalization.Get("RetrieveResult_ConfirmHero");
				break;
			case EItemType.EquipmentAndDebris:
				lblConfirm.text = StormLocalization.Get("RetrieveResult_ConfirmEquip");
				break;
			}
			
			EventDelegate.Add(confirmToggle.onChange, IsNbCheck);
		}
		else
		{
			btnConfirm.isEnabled = true;
			confirmGroup.SetActive(false);	
		}
	}
	
	private void IsNbCheck()
	{
		if(isHaveNb)
		{
			// The button follows the toggle only when a high-grade item is present.
			btnConfirm.isEnabled = isConfirmToggle = confirmToggle.value;	
		}	

	}
	
	///是否有N档及以上物品
	private bool IsHaveNbItemEquip()
	{
		bool tempResult = false;
		if(itemList == null)
		{
			tempResult = false;
		}
		else
		{
			for(int i=0;i<itemList.Count;i++)
			{
				// Only equipment reads a grade from its template; heroes and fragments keep 0,
				// which never passes the grade-5 test. Example: for a hero followed by a grade-5
				// equipment, the loop stops on the second item and returns true.
				int itemGrade = 0;
				ItemInfo itemInfo = itemList[i];
				switch(itemInfo.itemType)
				{	
					case (int)EItemType.Hero:
						nbItemType = EItemType.Hero;
						break;
					case (int)EItemType.HeroDebris:
					case (int)EItemType.HeroDebrisNotSingle:
						HeroFragmentTemplateVO tempVo = HeroFragmentTemplateVODataCenter.GetTemplateVO(itemInfo.itemId);
						nbItemType = (EItemType)itemInfo.itemType;
						break;
					case (int)EItemType.EquipmentAndDebris:
						EquipTemplateVO etVO = EquipTemplateVODataCenter.GetTemplateVO(itemInfo.itemId);
						itemGrade = etVO.grade;					
						nbItemType = EItemType.EquipmentAndDebris;
						break;
				}
			
				if(IsItemGradeFit(itemGrade))
				{
					tempResult = true;
					break;
				}				
			}
		}
		return tempResult;
	}
	
	private bool IsItemGradeFit(int grade)
	{
		return grade >= 5;
	}
	
	#region 回调
	private void ReceiveRebron(params object[] paras)
	{
		// An empty payload is ignored; any reply with data closes the panel.
		if(paras.Length <= 0)
		{
			return;
		}
		CloseClick();	
	}
		
	private void ReceiveSplit(params object[] paras)
	{
		if(paras.Length <= 0)
		{
			return;
		}
		RetrieveDataCenter.ReleaseSplitList();		
		CloseClick();
	}
	
	private void ReceiveShowRebron(params object[] paras)
	{
		if(paras.Length <= 0)
		{
			return;
		}
		
		// The first payload entry is cast to the recover preview message, and each reward is
		// wrapped for the grid.
		GC_Smelter_Show_Recover_Msg msg = (GC_Smelter_Show_Recover_Msg)paras[0];	
		
		List<RetrieveShowInfo> rewardList = new List<RetrieveShowInfo>();
		foreach(RewardData rd in msg.rewardList)
		{	
			RetrieveShowInfo rsi = new RetrieveShowInfo();
			rsi.rewardData = rd;
			rewardList.Add(rsi);
		}
		RefreshData(rewardList);	
	}
	
	private void ReceiveShowSplit(params object[] paras)
	{
		if(paras.Length <= 0)
		{
			return;
		}
		
		GC_Smelter_Show_Decompose_Msg msg = (GC_Smelter_Show_Decompose_Msg)paras[0];	
		
		List<RetrieveShowInfo> rewardList = new List<RetrieveShowInfo>();
		foreach(RewardData rd in msg.rewardList)
		{	
			RetrieveShowInfo rsi = new RetrieveShowInfo();
			rsi.rewardData = rd;
			rewardList.Add(rsi);
		}
		RefreshData(rewardList);
	}
	#endregion
	
	
	private void RefreshData(List<RetrieveShowInfo> list)
	{
		grid.SetInfoList<RetrieveShowInfo>(list, rewardPerfab, false);
		// The click callback is bound by method name, so renaming OnItemClick breaks the binding.
		grid.SetCallBackFunction( gameObject, "OnItemClick", true);
	}
	
	private void OnItemClick(UIRetrieveResultItem item)	
	{
		
	}
	
	public void OnConfirmClick()
	{
		if(type == ERetrieveType.Split && isHaveNb)
		{
			if(!isConfirmToggle)
			{
				return;
			}
		}
		
		// Example: a cost of 200 against 150 diamonds closes this panel and opens the diamond
		// source panel instead of sending the request.
		if(RoleDataCenter.roleInfoData.roleResBean.diamond < costNum)
		{
			CloseClick();
			UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", new object[] {0, EItemType.Diamond});
			return;
		}
		
		// The real request reuses the list built at open; ReceiveRebron or ReceiveSplit closes the
		// panel when the reply arrives.
		switch(type)
		{
		case ERetrieveType.Split:			
			SmelterCGMessage.CG_Smelter_Decompose((int)itemType, smelterList, true);
			break;
		case ERetrieveType.Rebron:			
			SmelterCGMessage.CG_Smelter_Recover((int)itemType, smelterList, true);
			break;
		default:
			break;
		}		
	}
}
