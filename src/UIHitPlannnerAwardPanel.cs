//砸蛋活动奖励界面的UI脚本
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Fills a grid with one entry for each anniversary reward template each time the panel opens.
/// </summary>
public class UIHitPlannnerAwardPanel : MonoBehaviour
{
    public UISuperGrid gridAward;
    public GameObject prefabAwardItem;

    //打开砸蛋活动的奖励界面
    public void OpenPanel()
    {
        // The panel is activated before the grid refresh.
        this.gameObject.SetActive(true);
        ShowAwardPanel();
    }

    //关闭砸蛋活动的奖励界面
    public void ClosePanel()
    {
        this.gameObject.SetActive(false);
    }

    private void ShowAwardPanel()
    {
        RefreshAwardGrid();
    }

    //刷新奖励列表的UI
    private void RefreshAwardGrid()
    {
        // Removes the earlier entries first, so that reopening the panel does not add the rewards
        // a second time.
        gridAward.ClearObjList(true);
        List< HitPlannnerAwardData> listAward = new List<HitPlannnerAwardData>();
       
        foreach (anniversaryRewardTemplateVO item in anniversaryRewardTemplateVODataCenter.instance.array)
        {
            HitPlannnerAwardData awardData = new HitPlannnerAwardData();
            awardData.rewardInfo = item;
            listAward.Add(awardData);
        }
        // Every reward template gets one grid item made from prefabAwardItem, in the order of the
        // template array.
        gridAward.SetInfoList<HitPlannnerAwardData>(listAward, prefabAwardItem,false,false);
    }

}
