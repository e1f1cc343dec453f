/*
 * Adds a star-count column to the shared ranking row. base.SetInfo fills the common columns and
 * sets rankData, which is then read here for the star value.
 */
using UnityEngine;

public class UIRankFubenItemDetail : UIRankItemDetail
{
    public UILabel startNum;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        base.SetInfo(data);

        if (null != rankData && null != rankData.rankInfo)
        {
            RankInfo rankInfo = rankData.rankInfo;

            startNum.text = rankInfo.star.ToString();
        }
    }
}
