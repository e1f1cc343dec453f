/*
 * Fills one row of a city's battle log from a FightInfo. It marks rows where the attacker is the
 * current player, shows the name and VIP level, and picks success or failure text. Its review
 * button requests that fight's battle report.
 */
using UnityEngine;

/// <summary>
/// 城池日志Item
/// </summary>
public class ClubWarCityLogItemCtrl : UISuperGridItemCtrl
{
    [Tooltip("自己标志")]
    public GameObject        selfMark;

    [Tooltip("玩家名")]
    public UILabel          playerNameLabel;

    [Tooltip("VIP")]
    public UIVIPCtrl         vipCtrl;

    [Tooltip("日志")]
    public UILabel          logLabel;

    /// <summary>
    /// 逻辑数据
    /// </summary>
    private FightInfo       fightInfo;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        // mDataBase must hold a FightInfo; any other type gives null and the next line throws.
        fightInfo = data.mDataBase as FightInfo;

        selfMark.SetActive(fightInfo.uid == RoleDataCenter.roleInfoData.roleInfoBean.roleKey);
        playerNameLabel.text = fightInfo.name;
        vipCtrl.SetVIP(fightInfo.vipLv);

        // Only a result of 1 counts as success; 0 and any other value show the failure text.
        string attackText = fightInfo.result == 1 ? "ClubWarCityInfoPanel_AttackSucceed" : "ClubWarCityInfoPanel_AttackFailed";
        logLabel.text = StormLocalization.Get(attackText);
    }

    public void OnReviewBtnClicked()
    {
        ClubWarDataCenter.isInPvpRecordShow = true;
        PvpCGMessage.CG_PVP_Battle_Report(fightInfo.reportId);
        Debug.Log("查看战报：" + fightInfo.reportId);
    }
}
