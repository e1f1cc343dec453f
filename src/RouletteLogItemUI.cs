/*
 * Fills one roulette record row: the reward name gets its quality color prefix when item info is
 * found, or else the raw reward id is used, and the localized Roulette_Record format receives the
 * player name, that reward name and the count.
 */
using UnityEngine;

public class RouletteLogItemUI : UISuperGridItemCtrl
{
    public UILabel lblName;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        TurnTableRewardData tr = (TurnTableRewardData)data.mDataBase;
        if (tr != null)
        {
            string rewardName = null;
            CommonItemInfoBundle cInfoBundle = MaterialOriginPanel.GetCommonItemInfo(tr.rewardKind, tr.rewardId, false);
            if (cInfoBundle != null)
            {
                rewardName = MUtils.GetItemQualityColor(cInfoBundle.grade) + cInfoBundle.myName + "[-]";
            }
            else
            {
                rewardName = tr.rewardId.ToString();
            }
            lblName.text = string.Format("[fff3d6]" + StormLocalization.Get("Roulette_Record") + "[-]", tr.humanName, rewardName, tr.rewardCount);
        }
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
