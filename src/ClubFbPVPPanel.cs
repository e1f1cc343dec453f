using UnityEngine;

/// <summary>
/// A castle of the club battle while the battle is on (opened with the castle id by the castle's
/// tap): its name and whether its PvP is passed. The arrows step to the next or previous castle
/// the club holds; the challenge button asks to fight the PvP of the player's own castle.
/// </summary>
public class ClubFbPVPPanel : UIPanelCtrlBase
{
    public UILabel castleNameLabel;
    public GameObject passMark;

    private int castleId;

    protected override void _OnOpen(params object[] obj)
    {
        if (obj.Length > 0)
        {
            castleId = (int)obj[0];
        }
        ShowCastle();
    }

    private void ShowCastle()
    {
        ClubBattleTemplateVO battleVO = ClubBattleTemplateVODataCenter.GetTemplateVO(castleId);
        castleNameLabel.text = battleVO == null ? string.Empty : StormLocalization.Get(battleVO.nameID + "_pvp");
        ClubCastleInfo castleInfo = ClubBattleDataCenter.GetCastleInfo(castleId);
        passMark.SetActive(castleInfo != null && castleInfo.isFinishPvp == 1);
    }

    public void OnNextCastleBtnClick()
    {
        castleId = ClubBattleDataCenter.GetNextCastle(castleId);
        ShowCastle();
    }

    public void OnPrevCastleBtnClick()
    {
        castleId = ClubBattleDataCenter.GetNextCastle(castleId, true);
        ShowCastle();
    }

    public void OnChallengeBtnClick()
    {
        ClubBattleDataCenter.RequestChallenge(ClubBattleDataCenter.CLUB_BATTLE_TYPE_PVP);
    }
}
