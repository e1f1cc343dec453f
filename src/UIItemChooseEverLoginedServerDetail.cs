/*
 * Displays one entry of the previously used server grid. SetInfo reads a GameServerEverLogedVO
 * from the grid info, fills the server and role fields, and restores the stored selection flag.
 * OnClick reports the item back to the panel's registered method by name.
 */
using UnityEngine;

public class UIItemChooseEverLoginedServerDetail : UISuperGridItemCtrl
{
	public GameServerEverLogedVO serverIfo;
	public UILabel lblServerNumber;
	public UILabel lblServerName;
	public UILabel lblRoleName;
	public UILabel lblRoleLev;
	public UIImageCtrl headIcon;
	public UISprite serverStatus;
    public UISprite serverTag;

    private UISuperGridItemInfo gridData;

	public override void SetSelectedState(bool selected)
    {
        base.SetSelectedState(selected);
    }

	public override void SetInfo(UISuperGridItemInfo data)
    {
        gridData = data;
		// The grid must be filled with GameServerEverLogedVO objects; any other type makes this
		// cast throw.
		serverIfo = (GameServerEverLogedVO)data.mDataBase;

		SetGameServerTag(serverIfo.serverVOInfo.serverState);
		SetGameServerStatus(serverIfo.serverVOInfo.serverState);

		// The server number is shown with an S prefix, so a showServerID of 7 reads "S7".
		lblServerNumber.text = "S"+serverIfo.serverVOInfo.showServerID.ToString();
		lblServerName.text = serverIfo.serverVOInfo.serverName;
		lblRoleLev.text = serverIfo.level.ToString();
		lblRoleName.text = serverIfo.name;
		headIcon.SetImage(serverIfo.headIcon);
		SetSelectedState(gridData.bSelectedState);
    }

    public void SetGameServerStatus(int status)
    {
        if (serverStatus != null)
        {
            serverStatus.spriteName = LevelManagerLogin.imageStatus[status];
        }
    }

    public void SetGameServerTag(int tag)
    {
        serverTag.gameObject.SetActive(false);
    }

    public override void OnClick()
    {
		if (handleObject != null && clickFunctionName != null) {
			handleObject.SendMessage (clickFunctionName, this, SendMessageOptions.DontRequireReceiver);
		}
    }
}
