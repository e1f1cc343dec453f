/*
 * Fills one row of the elite-copy ranking grid from a kill-boss rank entry. For ranks 1 to 3 an
 * icon replaces the number label. Name, level, kill count and head image are copied straight from
 * the entry.
 */
using UnityEngine;

public class UIEliteCopyRankItemDetail : UISuperGridItemCtrl
{
    public UIImageCtrl oneOfThreeIcon;
    public UILabel rankLbl;
    public UILabel nameLbl;
    public UILabel levelLbl;
    public UILabel progressLbl;
    public UIImageCtrl headIcon;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        if (null == data || null == data.mDataBase)
        {
            TDDebug.LogUI("UIFbRankItemDetail.SetInfo has no data.");
            return;
        }
        if (!(data.mDataBase is RankInfo))
        {
            TDDebug.LogUI("UIFbRankItemDetail.SetInfo got different TYPE response." + data.mDataBase.GetType().ToString());
            return;
        }
        ElisitcopyKillBossRankInfo info = data.mDataBase as ElisitcopyKillBossRankInfo;

        // iconDefineId stays 0 for any rank outside 1 to 3. For example, rank 4 or rank 0 shows
        // the numeric label, because both SetActive calls below treat 0 as "no icon".
        int iconDefineId = 0;
        switch (info.rank)
        {
            case 1:
                iconDefineId = 9003009;
                break;
            case 2:
                iconDefineId = 9003010;
                break;
            case 3:
                iconDefineId = 9003011;
                break;
		}
		if (null != oneOfThreeIcon && 0 != iconDefineId)
        {
            oneOfThreeIcon.SetImage(iconDefineId);
        }
        oneOfThreeIcon.gameObject.SetActive(0 != iconDefineId);
        if (null != rankLbl)
        {
            rankLbl.text = info.rank.ToString();
        }
        rankLbl.gameObject.SetActive(0 == iconDefineId);
        if (null != nameLbl)
        {
            nameLbl.text = info.name;
        }
        if (null != levelLbl)
        {
            levelLbl.text = info.lv.ToString();
        }
        if (null != progressLbl)
        {
            // The progress column is the raw killBossCount number, with no template lookup.
            progressLbl.text = info.killBossCount.ToString();
        }
        if (null != headIcon)
        {
            headIcon.SetImage(info.image);
        }
    }
}
