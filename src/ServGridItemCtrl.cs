/*
 * Fills one server row of a grid from a GameServerVO: its name, a highlighted background for the
 * first row, a new-server badge, and the player's avatar, level and name when a login record
 * exists for that server. For the server matching the effect server id, the live role data is
 * shown instead of the stored login record. Clicks are forwarded by SendMessage to the handler
 * object and method name the grid set.
 */
using UnityEngine;

public class ServGridItemCtrl : UISuperGridItemCtrl
{
	public UILabel serName;

	public UILabel playerName;

	public UISprite bg;

	public UISprite isNew;

	public UIImageCtrl icon;

	public UILabel lv;

	public GameObject userGroup;

	public GameServerVO servData;

	private UISuperGridItemInfo gridData;

	private const string normalBg = "server_nomal";

	private const string currentBg = "server_select";

	public override void SetInfo(UISuperGridItemInfo data)
	{
		this.gridData = data;
		this.servData = (GameServerVO)data.mDataBase;
		this.serName.text = this.servData.serverName.ToString();
		// Only row index 0 gets the selected background; in the settings server list that row is
		// the current server, which the sort puts first.
		this.bg.spriteName = ((this.nDataIndex == 0) ? "server_select" : "server_nomal");
		this.isNew.gameObject.SetActive(this.servData.serverState == 1);
		GameServerEverLogedVO everLogined = LevelManagerLogin.GetInstance().GetEverLogined(this.servData.serverID);
		int effectServerId = 0;
		// A failed parse leaves effectServerId at 0, so only a server with id 0 could match.
		int.TryParse(LevelManagerLogin.GetEffectServerId(), out effectServerId);
		if (everLogined != null)
		{
			if (this.servData.serverID == effectServerId)
			{
				this.icon.SetImage(RoleDataCenter.roleInfoData.roleInfoBean.image);
				this.lv.text = RoleDataCenter.roleInfoData.roleInfoBean.lv.ToString();
				this.playerName.text = RoleDataCenter.roleInfoData.roleInfoBean.name.ToString();
			}
			else
			{
				this.icon.SetImage(everLogined.headIcon);
				this.lv.text = everLogined.level.ToString();
				this.playerName.text = everLogined.name;
			}
		}
		// The name and the user group are hidden together when there is no login record, so the
		// previous contents of a reused row do not show.
		this.playerName.gameObject.SetActive(everLogined != null);
		this.userGroup.SetActive(everLogined != null);
		base.SetSelectedState(this.gridData.bSelectedState);
	}

	public override void SetSelectedState(bool selected)
	{
		base.SetSelectedState(selected);
	}

	public override void OnClick()
	{
		if (this.handleObject != null && this.clickFunctionName != null)
		{
			this.handleObject.SendMessage(this.clickFunctionName, this, SendMessageOptions.DontRequireReceiver);
		}
	}
}
