/*
 * Fills one row of a PVP result ranking with the rank, player name and a localized remaining-HP
 * line.
 */
using System;
using UnityEngine;

public class ClubPVPBattleResultRankCtrl : MonoBehaviour
{
    private const string CLUB_PVPRESULT_REMAINHP = "club_pvpresult_remainHp";
    public UILabel rankNumLabel;
    public UILabel playerNameLabel;
    public UILabel remainHpLabel;

    public void SetInfo(int rank, String playername, int remainHp)
    {
        rankNumLabel.text = rank.ToString();
        playerNameLabel.text = playername.ToString();
        // The localized text is a format string, and remainHp fills its first placeholder.
        remainHpLabel.text = string.Format(StormLocalization.Get(CLUB_PVPRESULT_REMAINHP), remainHp);
    }
}
