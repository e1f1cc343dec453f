using UnityEngine;

/// <summary>
/// An arena opponent's row (the ArenaInfo it holds): the opponent's name, rank and power. A tap on
/// the row challenges it (the arena panel's callback); its five-times button challenges it five
/// times over.
/// </summary>
public class ArenaPlayerItemCtrl : UISuperGridItemCtrl
{
    public UILabel nameLabel;
    public UILabel rankLabel;
    public UILabel powerLabel;

    private ArenaInfo arenaInfo;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        arenaInfo = (ArenaInfo)data.mDataBase;
        nameLabel.text = arenaInfo.name;
        rankLabel.text = arenaInfo.rank.ToString();
        powerLabel.text = arenaInfo.fightPower.ToString();
    }

    public void OnChallengeFiveTimesClick()
    {
        ArenaDataCenter.ChallengeFiveTimes(arenaInfo.roleKey);
    }
}
