/*
 * Drives the hero awakening page. It reads the awakening template for the current hero and fills
 * six material slots: slot 0 is the hero itself, and slots 1–5 hold the template's materials. A
 * selection panel can hand back chosen items, and the filled slots are turned into the consume
 * list sent with the awaken request. choosedItemList is the shared state:
 * OnChooseAwakenMaterialPanelClosed replaces it and rebuilds the slots, and SetMaterialItem deals
 * its entries out in order to the slots whose material counts as unspecified. SetData has to run
 * first, because every other method reads heroData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HeroInfoPanelAwakenPage : MonoBehaviour
{
	public GameObject enableGroup;		//觉醒按钮所在的页面
	public GameObject disableGroup;
	public GameObject disableGroup_Cannot;	//观看其他英雄的觉醒所在页面
	public GameObject disableGroup_Future;	//进阶等级尚未达到觉醒条件所在页面
	public GameObject awakenBtn;		//觉醒按钮
	public HeroAwakenGrowUpCtrl growUpInfoCtrl;		//第1、2条进化属性信息栏，这两条进阶属性会随着英雄生长属性变化
	public HeroAwakenMaterialCtrl[] materialArray;		//材料控制器数组
	public UILabel insufficientAdvanceLvTip;		//当前进阶等级不足的文字提示
	
	private HeroData heroData;		//当前页面的英雄数据
	/// <summary>
	/// Reset to zero by SetMaterials and raised once for each slot whose material IsUnspecialedHero
	/// accepts, whether or not a chosen item was left for that slot.
	/// </summary>
	private int unspecialHeroCount;		//在英雄觉醒列表中非指定英雄的数量，用于接收选择面板传过来的数据
	/// <summary>
	/// SetMaterialItem reads this list in order; OnChooseAwakenMaterialPanelClosed replaces it with
	/// the panel's own list.
	/// </summary>
	private List<RewardItemData> choosedItemList=new List<RewardItemData>(5);		//选择面板传过来的数据
	
	/// <summary>
	/// 清空选择上 的英雄数据
	/// </summary>
	public void ClearChoosedItems()
	{
		choosedItemList.Clear();
	}
	
	/// <summary>
	/// 设置英雄数据
	/// </summary>
	/// <param name="data">Data.</param>
	public void SetData(HeroData data)
	{
		heroData=data;
		
		// Every call shows the disabled group with its Cannot page, hides the enable and Future
		// pages and grays the display model, whatever the hero's data.
		enableGroup.SetActive(false);
		disableGroup.SetActive(true);
		disableGroup_Cannot.SetActive(true);
		disableGroup_Future.SetActive(false);
		
		DisplayModelManager.SetModelGray(true);
	}
	
	/// <summary>
	/// 设置材料数据
	/// </summary>
	private void SetMaterials()
	{
		GrowupAwakenVO awakenTemplateInfo = GrowupAwakenVODataCenter.GetTemplateVO((int)heroData.heroServerData.heroId, true);
		if (awakenTemplateInfo == null)
		{
			return;
		}
		
		// Copied into every material controller before their data is set; e.g. stepLv 3 against
		// template stage 4 gives false.
		bool isAdvanceLvEnough = heroData.heroServerData.stepLv >= awakenTemplateInfo.stage;
		for (int i = 0; i < materialArray.Length; i++)
		{
			materialArray[i].isAdvanceLvEnough = isAdvanceLvEnough;
		}
		
		// The index is passed by ref through all five material calls, so chosen items are handed
		// out in slot order.
		int choosedItemIndex = 0;
		unspecialHeroCount = 0;
		// Slot 0 takes the template's heroID as the awakening hero and never draws from the chosen
		// list.
		SetMaterialItem(materialArray[0], awakenTemplateInfo.heroID, true, ref choosedItemIndex);
		SetMaterialItem(materialArray[1], awakenTemplateInfo.Material1, false, ref choosedItemIndex);
		SetMaterialItem(materialArray[2], awakenTemplateInfo.Material2, false, ref choosedItemIndex);
		SetMaterialItem(materialArray[3], awakenTemplateInfo.Material3, false, ref choosedItemIndex);
		SetMaterialItem(materialArray[4], awakenTemplateInfo.Material4, false, ref choosedItemIndex);
		SetMaterialItem(materialArray[5], awakenTemplateInfo.Material5, false, ref choosedItemIndex);
	}
	
	/// <summary>
	/// 设置某个材料图标上的物品的ID号
	/// </summary>
	/// <param name="ctrl">Ctrl.</param>
	/// <param name="material">Material.</param>
	/// <param name="isAwakenHero">Is awaken hero.</param>
	/// <param name="choosedItemIndex">Choosed item index.</param>
	private void SetMaterialItem(HeroAwakenMaterialCtrl ctrl, int material, bool isAwakenHero, ref int choosedItemIndex)
	{
		if (isAwakenHero)
		{
			ctrl.SetData(0,material,null,true);
			return ;
		}
		
		// A material that IsUnspecialedHero rejects is shown with no chosen item, and the index
		// does not move.
		if (!HeroAwakenMaterialCtrl.IsUnspecialedHero(material))
		{
			ctrl.SetData(0, material, null, false);
			return;
		}
		
		// Example: with two chosen items and Material2, 3 and 4 all unspecified, slots 2 and 3 get
		// items 0 and 1 and slot 4 gets none; the index only advances when an item is used.
		unspecialHeroCount++;
		if(choosedItemIndex>=choosedItemList.Count)		//若物品列表中不包含这个位置号
		{
			ctrl.SetData(0, material, null, false);
		}
		else
		{	//若物品列表中包含这个位置号，则把该物品数据传给该图标控制器
			ctrl.SetData(0, material, choosedItemList[choosedItemIndex++], false);
		}		
	}
	
	/// <summary>
	/// 移除指定的英雄数据
	/// </summary>
	/// <param name="data">Data.</param>
	public void RemoveChoosedItemData(RewardItemData data)
	{
		// List.Remove drops only the first equal entry, and the slots are not rebuilt until
		// SetMaterials runs again.
		choosedItemList.Remove(data);
	}
	
	/// <summary>
	/// 获取特别英雄Id列表
	/// </summary>
	/// <returns>The special hero list.</returns>
	public List<int> GetSpecialHeroList()
	{
		// Collects the material ids above 100 in Material1–5 order and appends the template heroID
		// last; e.g. materials 5, 1203, 0, 1450, 7 give [1203, 1450, heroID]. With no template the
		// list is empty.
		List<int> data = new List<int>();
		GrowupAwakenVO awakenTempInfo = GrowupAwakenVODataCenter.GetTemplateVO((int)heroData.heroServerData.heroId, true);
		if (awakenTempInfo == null)
		{
			return data;
		}
		
		if (awakenTempInfo.Material1 > 100)
		{
			data.Add(awakenTempInfo.Material1);
		}
		
		if (awakenTempInfo.Material2 > 100)
		{
			data.Add(awakenTempInfo.Material2);
		}
		
		if (awakenTempInfo.Material3 > 100)
		{
			data.Add(awakenTempInfo.Material3);
		}
		
		if (awakenTempInfo.Material4 > 100)
		{
			data.Add(awakenTempInfo.Material4);
		}
		
		if (awakenTempInfo.Material5 > 100)
		{
			data.Add(awakenTempInfo.Material5);
		}
		
		data.Add(awakenTempInfo.heroID);
		
		return data;
	}
	
	public void OpenChooseMaterialPanel()
	{
	}
	
	/// <summary>
	/// 接收选择面板已关闭消息
	/// </summary>
	/// <param name="itemList">Item list.</param>
	public void OnChooseAwakenMaterialPanelClosed(List<RewardItemData> itemList)
	{
		choosedItemList = itemList;
		// Rebuilds all slots, so the new list is dealt out again from its first entry.
		SetMaterials();
	}
	
	/// <summary>
	/// 英雄觉醒的点击事件
	/// </summary>
	public void OnAwakenBtnClicked()
	{
		List<AwakenConsumeBase> list = BuildAwakenConsumeList(true);
		// Exactly five entries are required; BuildAwakenConsumeList adds one per slot 1–5 with a
		// non-zero choosedItemId, so any empty slot leaves the count short.
		if (list.Count != 5)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("HeroAwaken_InsufficientMaterial"), true);
			return;
		}
		
		// Recorded on HeroAwakeningRestitutionPanel before sending. This request passes 0 as its
		// second argument, while OnHeroAwakeningRestitutionPanelOk resends for the same hero with
		// 1 and a freshly built list.
		HeroAwakeningRestitutionPanel.awakenHeroId = (int)heroData.heroServerData.heroId;
		HeronewCGMessage.CG_Awaken_Hero((int)heroData.heroServerData.heroId, 0, list, true);
	}
	
	/// <summary>
	/// 英雄觉醒面板中的OK按钮的响应函数
	/// </summary>
	public void OnHeroAwakeningRestitutionPanelOk()
	{
		HeroDataCenter.awakenHeroKey = heroData.heroServerData.key;
		HeronewCGMessage.CG_Awaken_Hero((int)heroData.heroServerData.heroId, 1, BuildAwakenConsumeList(true), true);
	}
	
	/// <summary>
	/// 创建披挂列表
	/// </summary>
	/// <returns>The awaken consume list.</returns>
	/// <param name="fillWithSpecialedHero">If set to <c>true</c> fill with specialed hero.</param>
	private List<AwakenConsumeBase> BuildAwakenConsumeList(bool fillWithSpecialedHero)
	{
		List<AwakenConsumeBase> list = new List<AwakenConsumeBase>(choosedItemList.Count);
		//从第2个数组序号开始
		for (int i = 1; i < materialArray.Length; i++)
		{
			HeroAwakenMaterialCtrl itemCtrl = materialArray[i];
			// A slot whose choosedItemId is 0 adds no entry, so the list holds between zero and
			// five entries.
			if(itemCtrl.choosedItemId==0)
			{
				continue;
			}
			
			AwakenConsumeBase data = new AwakenConsumeBase();
			// ConsumptionType is 1 for a Hero item, 2 for either hero debris type and 3 for every
			// other item type.
			if(itemCtrl.choosedItemType == (int)EItemType.Hero)
			{
				data.ConsumptionType = 1;				
			}
			else if(itemCtrl.choosedItemType == (int)EItemType.HeroDebris || itemCtrl.choosedItemType == (int)EItemType.HeroDebrisNotSingle)
			{
				data.ConsumptionType = 2;								
			}
			else
			{
				data.ConsumptionType = 3;								
			}
			data.Id = itemCtrl.choosedItemId;
			list.Add(data);
		}
		return list;
	}


    public void OnHelpBtnClicked()
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", new object[] { StormLocalization.Get("HeroAwaken_help") });
    }
}
