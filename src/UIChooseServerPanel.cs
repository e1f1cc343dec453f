/*
 * Builds the server-selection panel. It splits the full server list into numbered areas of
 * NUMBER_IN_ONE_PAGE servers, puts an optional area of previously used servers in front, and shows
 * the servers of whichever area is chosen. On open, the grids are cleared, the pending choice is
 * reset, the last-login row is filled, and the area grid is rebuilt with its first item selected
 * automatically. Item clicks reach this panel by method name through the grids' callbacks. An area
 * click swaps which detail grid is visible, and a server click stores the server, passes it to
 * LevelManagerLogin and closes the panel at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIChooseServerPanel : UIPanelCtrlBase {

	/// <summary>
	/// For example, 23 servers give areas 0, 1 and 2, holding 10, 10 and 3 servers.
	/// </summary>
	public const int NUMBER_IN_ONE_PAGE = 10;//一个区中服务器的数量

	public UILabel lblLastLoginServerNumber;
	public UILabel lblLastLoginServerName;
	public UISprite spLastLoginServerStatus;

	public UISuperGrid gridServerDetail;
	public GameObject   itemSeverDetailPrefab;

	public UISuperGrid gridEverLoginedServerDetail;
	public GameObject   itemEverLoginedSeverPrefab;

    public UISuperGrid gridServerArea;
    public GameObject itemSeverAreaPrefab;

	/// <summary>
	/// Rebuilt in place on every refresh; element 0 is the previously used area (areaID -1)
	/// whenever LevelManagerLogin supplied that list.
	/// </summary>
	private List<GameServerArea> gmItemServerAreaData;

    /// <summary>
    /// Server handed on when the panel closes; it is reset to null on every open, so closing
    /// without a pick passes nothing on.
    /// </summary>
    private GameServerVO               userSelectedServer;
    /// <summary>
    /// The highlighted items are kept so the previous one can be unhighlighted before the next is
    /// highlighted; each kind of grid item has its own slot.
    /// </summary>
    private UIItemChooseServerDetail   userSelectedServerItem;
	private UIItemChooseEverLoginedServerDetail userSelectedEverLoginedServerItem;
    private UIItemChooseServerArea     userSelectedAreaItem;

	protected override void _OnOpen(params object[] obj)
	{
        base._OnOpen(obj);
		InitUI();
        // Cleared before the area grid is rebuilt, because the rebuild selects an area
        // automatically but never a server.
        userSelectedServer = null;
		SetLastLoginInfo();
		RefreshServerAreaList();
	}

    private void InitUI()
    {
        gridServerDetail.ClearObjList();
        gridServerArea.ClearObjList();
    }

	public void ChooseServerEnterGame()
	{
		// The selection is forwarded only when one exists, but the panel closes either way.
		if (userSelectedServer != null) {
			LevelManagerLogin.GetInstance ().SetSelectedServer (userSelectedServer);
		}

        CloseClick();
	}
	
	protected override void _OnClose()
	{
	}

	public  void SetLastLoginInfo()
	{
        // The number label is always blanked; only the name and status sprite come from the
        // last-login data, and the name is empty when there is no last server.
        lblLastLoginServerNumber.text = string.Empty;
        lblLastLoginServerName.text = LevelManagerLogin.lastLoginGameServer == null ? string.Empty : LevelManagerLogin.lastLoginGameServer.serverName;
        spLastLoginServerStatus.spriteName = LevelManagerLogin.GetLastServerStatus();
	}

	public void RefreshServerAreaList()
	{
        // The list is reused across refreshes, cleared rather than replaced.
        if (gmItemServerAreaData == null)
        {
            gmItemServerAreaData = new List<GameServerArea>();
        }
        else
        {
            gmItemServerAreaData.Clear();
        }

		GameServerArea newServerDetail = null;
		if(LevelManagerLogin.gameServersDataAll != null)
		{
			int areaCount = 0;
			// Groups start every NUMBER_IN_ONE_PAGE entries and the inner bound is capped at the
			// list count, so the last area takes the remainder. With 23 servers, index 20 gives
			// the bound min(30, 23) = 23, so area 2 gets servers 20 to 22. Every numbered area
			// therefore holds at least one server.
			for (int index = 0; index < LevelManagerLogin.gameServersDataAll.Count; index+=NUMBER_IN_ONE_PAGE)
			{
				newServerDetail = new GameServerArea(areaCount);
				for (int subIndex = index; subIndex < (index + NUMBER_IN_ONE_PAGE > LevelManagerLogin.gameServersDataAll.Count?LevelManagerLogin.gameServersDataAll.Count:(index + NUMBER_IN_ONE_PAGE)); subIndex++)
                {
                    newServerDetail.gameServers.Add(LevelManagerLogin.gameServersDataAll[subIndex]);
				}
				gmItemServerAreaData.Add(newServerDetail);
				areaCount++;
			}
		}
        // The previously used area is added whenever the list is non-null, even if it is empty. It
        // is inserted at position 0, so it appears first and is the one selected automatically
        // below.
        if (LevelManagerLogin.everLoginedServerList != null)
        {
			newServerDetail = new GameServerArea(-1);
			for (int index = 0; index < LevelManagerLogin.everLoginedServerList.Count; index++)
            {
				newServerDetail.gameServersEverLogined.Add(LevelManagerLogin.everLoginedServerList[index]);
            }
			gmItemServerAreaData.Insert(0, newServerDetail);
        }
        this.gridServerArea.SetInfoList<GameServerArea>(gmItemServerAreaData, itemSeverAreaPrefab, false, false);

        // Area items call back into SelectedOneServerArea by name, so renaming that method stops
        // area clicks from arriving.
        this.gridServerArea.SetCallBackFunction(gameObject, "SelectedOneServerArea", true);

        // The first item is selected only when the grid produced items; with no servers and no
        // previous list, no area is selected.
        if (gridServerArea.itemObjList != null && gridServerArea.itemObjList.Count > 0)
        {
            SelectedOneServerArea(gridServerArea.itemObjList[0].GetComponent<UIItemChooseServerArea>());
        }

	}

    /// <summary>
    /// Unhighlights the previous area before highlighting the new one. areaID -1 marks the
    /// previously used area and shows the grid of GameServerEverLogedVO items; any other area fills
    /// the plain server grid with its GameServerVO list, and only one detail grid is active at a
    /// time.
    /// </summary>
    private void SelectedOneServerArea(UIItemChooseServerArea serverArea)
    {
        if (userSelectedAreaItem != null)
		{
			userSelectedAreaItem.SetSelectedState(false);
		}
		userSelectedAreaItem = serverArea;
		userSelectedAreaItem.SetSelectedState(true);

		if(userSelectedAreaItem.areaData.areaID != -1)
		{
			this.gridEverLoginedServerDetail.gameObject.SetActive(false);
			this.gridServerDetail.gameObject.SetActive(true);
			this.gridServerDetail.SetInfoList<GameServerVO>(serverArea.areaData.gameServers, itemSeverDetailPrefab, false, false);
			this.gridServerDetail.SetCallBackFunction(gameObject, "SelectedOneServerDetail", true);
		}
		else
		{
			this.gridEverLoginedServerDetail.gameObject.SetActive(true);
			this.gridServerDetail.gameObject.SetActive(false);
			this.gridEverLoginedServerDetail.SetInfoList<GameServerEverLogedVO>(serverArea.areaData.gameServersEverLogined, itemEverLoginedSeverPrefab, false, false);
			this.gridEverLoginedServerDetail.SetCallBackFunction(gameObject, "SelectedOneEverLoginedServerDetail", true);
		}
    }

    /// <summary>
    /// Stores the item's server as the choice and immediately goes through ChooseServerEnterGame,
    /// so one click both selects the server and closes the panel.
    /// </summary>
    private void SelectedOneServerDetail(UIItemChooseServerDetail serverDetail)
    {
        if (userSelectedServerItem != null)
        {
            userSelectedServerItem.SetSelectedState(false);
        }
        userSelectedServer = serverDetail.serverIfo;
        userSelectedServerItem = serverDetail;
        userSelectedServerItem.SetSelectedState(true);

        ChooseServerEnterGame();
    }

	/// <summary>
	/// Works like SelectedOneServerDetail, but the chosen server is read from the serverVOInfo
	/// wrapped inside the previously used entry.
	/// </summary>
	private void SelectedOneEverLoginedServerDetail(UIItemChooseEverLoginedServerDetail serverDetail)
	{
		if (userSelectedEverLoginedServerItem != null)
		{
			userSelectedEverLoginedServerItem.SetSelectedState(false);
		}
		userSelectedServer = serverDetail.serverIfo.serverVOInfo;
		userSelectedEverLoginedServerItem = serverDetail;
		userSelectedEverLoginedServerItem.SetSelectedState(true);
		
		ChooseServerEnterGame();
	}

	/// <summary>
	/// Closes without passing any stored selection to LevelManagerLogin.
	/// </summary>
	public void OnClick()
	{
        CloseClick();
	}
}
