/*
 * Displays one server in the numbered-area grid. SetInfo casts the grid data to GameServerVO, sets
 * the name, status sprite and hidden tag, then reapplies the selection flag stored in the grid
 * info. OnClick sends the item to the panel's registered method by name, and nothing is sent
 * unless both the handler and the method name are set.
 */
using UnityEngine;

public class UIItemChooseServerDetail : UISuperGridItemCtrl
{
	public GameServerVO serverIfo;
	public UILabel lblServerName;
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
		serverIfo = (GameServerVO)data.mDataBase;

		SetGameServerTag(serverIfo.serverState);
		SetGameServerStatus(serverIfo.serverState);

		lblServerName.text = serverIfo.serverName;

		SetSelectedState(gridData.bSelectedState);
    }

    public void SetGameServerStatus(int status)
    {
        if (serverStatus != null)
        {
            // The server state is used directly as an index into LevelManagerLogin.imageStatus to
            // pick the sprite name.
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
