/*
 * Lists the current hero's fate entries, or shows a no-fate tip when the template is missing or
 * its storyID is empty or "0". Item controllers are pooled in fateItemList: existing ones are
 * reused by index, extra ones are instantiated under the grid, and any past the current data count
 * are hidden rather than destroyed.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 前往英雄面板的某个页面---英雄缘分页面
/// </summary>

public class HeroInfoPanelFatePage : MonoBehaviour
{
	public UIGrid fateListGrid;		//缘分项列表
	public GameObject hasNoFateTip;		//英雄未获得缘分项的提示
	
	public FateItemCtrl prefabFateItemCtrl;		//缘分项预设
	public UIScrollView scrollView;		//当缘分列表太长变成滚动列表
	
	private HeroData heroData;		//当前英雄的数据
	public List<FateItemCtrl> fateItemList = new List<FateItemCtrl>();		//当前面板已有的缘分项列表，可能不会被销毁而进行重复利用
	
	/// <summary>
	/// 设置英雄数据
	/// </summary>
	/// <param name="data">Data.</param>
	public void SetData(HeroData data)
	{
		heroData = data;
		
		string fateType = string.Empty;		//英雄模板中的缘分
		if (heroData.heroTmpl != null)
		{
			fateType = heroData.heroTmpl.storyID;
		}
		
		//如果英雄没有缘分
		if (fateType.Equals(string.Empty) || fateType.Equals("0"))
		{
			hasNoFateTip.gameObject.SetActive(true);
			fateListGrid.gameObject.SetActive(false);
			return;
		}
		
		hasNoFateTip.gameObject.SetActive(false);
		fateListGrid.gameObject.SetActive(true);
		
		List<FateItemData> datalist = HeroDataCenter.GetFateDatList(heroData);
		
		//依次对每个缘分项实例化并进行数据的更新
		for (int i=0; i < datalist.Count; i++)
		{
			FateItemCtrl item = null;			
			if ( i >= fateItemList.Count)		//当缘分项数太多时，有可能多余最大物品项的数量，需要进行判断
			{
                item = (FateItemCtrl)GameObject.Instantiate(prefabFateItemCtrl);
                // Clicks on each new item are routed to OnFateItemClicked on this game object.
                item.msgHandler = gameObject;		//设置缘分项的消息接收对象
				item.msgFunction = "OnFateItemClicked";		//设置缘分项的消息方法
				
				Transform tr = item.transform;
				tr.parent = fateListGrid.transform;
				tr.localPosition = Vector3.zero;
				tr.localScale = Vector3.one;
				
				fateItemList.Add(item);
			}								
			else		//若没有超出列表个数，则复用已有的缘分项
			{
				item = fateItemList[i];
			}
			
			item.SetInfo(datalist[i]);
			item.gameObject.SetActive(true);
		}
		
		for (int i = datalist.Count; i < fateItemList.Count; i++)
		{
			fateItemList[i].gameObject.SetActive(false);
		}

        // Runs after all items are activated or hidden, so the layout and scroll position follow
        // the new count.
        fateListGrid.Reposition();
        scrollView.ResetPosition();
    }
}
