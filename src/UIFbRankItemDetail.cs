/*
 * Fills one dungeon-ranking grid row from a RankInfo entry. The top three ranks get an icon
 * instead of a number. The progress column shows the localized name of the level template keyed by
 * the entry's star value.
 */
using UnityEngine;

/// <summary>
/// Grid row for the dungeon ranking with rank type FbRanking.
/// </summary>
public class UIFbRankItemDetail : UISuperGridItemCtrl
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
        // The is-check above guarantees this cast yields a non-null RankInfo.
        RankInfo info = data.mDataBase as RankInfo;

        // Only ranks 1, 2 and 3 map to an icon id. Every other rank leaves 0, which keeps the
        // number label visible.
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
            // info.star is the key into the BattleNormalSetVO templates. If no template matches,
            // the label is not touched and keeps whatever text the row already had.
            BattleNormalSetVO temp = BattleNormalSetVODataCenter.GetTemplateVO(info.star);
            if (null != temp)
            {
                progressLbl.text = StormLocalization.Get(temp.levelInfoName);
            }
        }
        
        if (null != headIcon)
        {
            headIcon.SetImage(info.image);
        }
    }
}
