using UnityEngine;

/// <summary>
/// The arena: the player's rank and power, the list of opponents (a row's tap challenges it), and a
/// rank-up notice after a won challenge. isOpenningPanel is set by whoever asks for the arena data to open the panel; the
/// data center opens it when the data arrives.
/// </summary>
public class ArenaPanel : UIPanelCtrlBase
{
    public static ArenaPanel instance;
    public static bool isOpenningPanel = false;

    public UILabel rankLabel;
    public UILabel powerLabel;
    public UISuperGrid playerGrid;
    public GameObject playerItemPrefab;
    public GameObject rankUpObj;
    public UILabel rankUpLabel;

    protected override void _OnOpen(params object[] obj)
    {
        instance = this;
        if (rankUpObj != null)
        {
            rankUpObj.SetActive(false);
        }
        SetData();
    }

    protected override void _OnClose()
    {
        instance = null;
    }

    public void SetData()
    {
        rankLabel.text = ArenaDataCenter.GetMyRank().ToString();
        powerLabel.text = RoleDataCenter.roleInfoData.roleInfoBean.fightpower.ToString();
    }

    public void SetPlayerList()
    {
        if (ArenaDataCenter.arenaInfoList != null)
        {
            playerGrid.SetInfoList(ArenaDataCenter.arenaInfoList, playerItemPrefab);
            playerGrid.SetCallBackFunction(gameObject, "OnPlayerItemClick");
        }
    }

    /// <summary>A row's tap challenges its opponent.</summary>
    public void OnPlayerItemClick(UISuperGridItemCtrl item)
    {
        ArenaDataCenter.Challenge(((ArenaInfo)playerGrid.itemInfoList[item.nDataIndex].mDataBase).roleKey);
    }

    /// <summary>Shows the places won since the last notice, once.</summary>
    public void ShowRankUp()
    {
        if (ArenaDataCenter.rankUp <= 0)
        {
            return;
        }
        rankUpLabel.text = "+" + ArenaDataCenter.rankUp;
        rankUpObj.SetActive(true);
        ArenaDataCenter.rankUp = 0;
    }
}
