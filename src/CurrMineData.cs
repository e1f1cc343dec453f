/*
 * Fills one tab's set of mine slots. Every slot is hidden first, then each static template for the
 * tab's page and area is shown in the slot at its one-based position. Server mine entries then
 * overwrite the matching slots. The template list is cached and reloaded only when the page or
 * area changes.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 挂在每个页签上的脚本
/// </summary>
public class CurrMineData : MonoBehaviour 
{
	public List<SingleMineInfo> mineInfoList= new List<SingleMineInfo>();

    private int LocalPageNum;  //当前页面Id   
    private int LocalAreaId;   //当前区域Id的缓存
    private List<mineTemplateVO> LocalMineList = new List<mineTemplateVO>(); //放入到当前页签的矿脉List 

    /// <summary>
    /// 指定某页的6个矿脉h初始化 
    /// </summary>
	public void InitialMineInfo(GC_Tab_Data_Msg msg, int PageNum, int AreaId)
	{
        //服务器返回的矿脉
		List<MineData> mine_data_list = new List<MineData>();
		// A null msg leaves the server list empty, so the last loop never runs and msg.addition is
		// never read.
		if (msg != null)
		{
			mine_data_list = msg.mineList;
        }
        //当服务器返回的AreaId和PageNum与缓存值不通
        if (LocalPageNum != PageNum || LocalAreaId != AreaId)
        {
            LocalMineList = StaticDataCenter.GetMineDataByPageAndArea(PageNum, AreaId);
            LocalPageNum = PageNum;
            LocalAreaId = AreaId;
        }

        // 显示本地数据
        foreach (SingleMineInfo item in this.mineInfoList)
		{
			// Hiding every slot first keeps any slot with no template on this page hidden.
			item.gameObject.SetActive(false);
		}
        
        foreach (mineTemplateVO item in LocalMineList)
        {
            this.SetOneMineInfoByLocaldata(item, msg);
        }

		foreach (MineData item in mine_data_list)
		{
			this.SetOneMineInfoByServerdata(item, msg.addition);
		}
    }

	void SetOneMineInfoByLocaldata(mineTemplateVO item,GC_Tab_Data_Msg msg)
	{
		// position is one-based, so position 3 fills mineInfoList[2]. Positions past the slot
		// count are dropped.
		if (item.position > this.mineInfoList.Count)
		{
			return;
		}
		SingleMineInfo info = this.mineInfoList[item.position - 1];
        info.SetMineInfoByLocaldata(item, LocalMineList);
    }

	void SetOneMineInfoByServerdata(MineData item,int addition)
	{
        // A server entry is placed by the position of its template, found by mineId. Ids with no
        // template are skipped.
        mineTemplateVO mineMsg = StaticDataCenter.GetMineDataByID(item.mineId);
		if (mineMsg == null)
		{
			return;
		}

		if (mineMsg.position > this.mineInfoList.Count)
		{
			return;
		}
		SingleMineInfo info = this.mineInfoList[mineMsg.position - 1];
		info.SetMineInfoByServerdata(item, addition);
    }
}
