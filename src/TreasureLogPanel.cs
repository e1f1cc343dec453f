/*
 * Shows lottery broadcast entries in a rolling list, and hides the panel and stops the list when
 * there is nothing to show.
 */
using System.Collections.Generic;
using UnityEngine;

public class TreasureLogPanel : MonoBehaviour
{
    public UICirculationRollingList treasureLogItemList;

    private List<LotteryBroadCastInfo> treasureLogDataList = new List<LotteryBroadCastInfo>(10);

    public void ShowTreasureLogList(List<LotteryBroadCastInfo> treasurelog)
    {
        if (treasurelog == null || treasurelog.Count == 0)
        {
            gameObject.SetActive(false);
            treasureLogItemList.Stop();
            return;
        }

        if(treasurelog == null)
        {
            treasurelog = new List<LotteryBroadCastInfo>();
        }
        // The panel keeps the caller's list reference, not a copy.
        this.treasureLogDataList = treasurelog;        
        // The rolling list gets the entry count together with the list.
        treasureLogItemList.SetList(treasureLogDataList.Count, treasureLogDataList);
        gameObject.SetActive(true);
    }

}
