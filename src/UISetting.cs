/*
 * Drives the settings panel and its four tabs: the role card, the option switches, a help list and
 * a server list. Opening the panel syncs the switches from AudioMgr, GameSettingData and
 * NotificationManager, lays out the platform buttons, fills the role card at once and again when
 * fresh player data arrives, and selects the first help entry. Choosing a server opens a confirm
 * dialog; confirming sets the current server, asks the center server for its info, and then either
 * starts a resource check or logs into the new game server. Static lists hold agreement text split
 * into chunks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UISetting : UIPanelCtrlBase
{
	/// <summary>
	/// Chunks of the left and right agreement text, filled by InitGameAgreementLeft and
	/// InitGameAgreementRight.
	/// </summary>
	public static List<string> agreementLeftStr = new List<string>();

	public static List<string> agreementRightStr = new List<string>();

	public GameObject charactorGo;

	public UILabel labelName;

	public UIImageCtrl headImg;

	public UILabel labelLevel;

	public UILabel labelUID;

	public UILabel labelExp;

	public UISlider sliderExp;

	public GameObject helpGo;

	public UICollapsibleListCtrl contentList;

	public UIScrollView infoScrollView;

	public UIPanel infoPanel;

	public UISetting_FAQCtrl[] allFAQItem;

	private UIAnnouncementItem selectItem;

	public GameObject setGo;

	public GameObject servGo;

	public UISuperGrid servGrid;

	public GameObject servItem;

	public UIButtonOnOff buttonMusic;

	public UIButtonOnOff buttonSound;

	public UIButtonOnOff buttonGraphics;

	public GameObject AnnoumentButton;

	public GameObject TeamButton;

	public GameObject BbsButton;

	public GameObject SwitchUserButton;

	public GameObject BugButton;

	public GameObject operationButton;

	public GameObject AccountBindButton;

	public GameObject LogoutButton;

	public GameObject webViewBG;

	public UIToggle gameObjectTogglePushMessage;

	public UILabel qqAdress;

	public UILabel qqAd;

	public UILabel gameVersion;

	public UILabel gameVer;

	private WebViewManager webView;

	private const string AGREEMENTLEFT = "_AgreementLeft";

	private const string AGREEMENTRIGHT = "_AgreementRight";

	/// <summary>
	/// The row picked in the server grid, held between OnServSelected and ConfirmSwitch.
	/// </summary>
	private ServGridItemCtrl sgicCache;

	protected override void _OnOpen(params object[] obj)
	{
		SetUpInfoManager.GetInstance().RequestSetupInfo();
		this.buttonMusic.Switch(AudioMgr.GetMusicOnOff, true);
		this.buttonSound.Switch(AudioMgr.GetVoiceOnOff, true);
		// The graphics switch shows on only for HIGH; any other type shows off.
		this.buttonGraphics.Switch(GameSettingData.GetGameGraphicsType == GameGraphicsType.HIGH, true);
		this.gameObjectTogglePushMessage.value = NotificationManager.GetInstance().EableNotification;
		// Account binding is offered only when isYKLogin is set, and logout only when it is not;
		// Update keeps the bind button in step after this.
		this.AccountBindButton.SetActive(LevelManagerLogin.isYKLogin);
		this.LogoutButton.SetActive(!LevelManagerLogin.isYKLogin);
		this.qqAdress.text = string.Format(StormLocalization.Get("GAME_QQ"), string.Empty);
		this.qqAd.text = SetUpInfoManager.GetInstance().GetQQAddress();
		this.gameVersion.text = string.Format(StormLocalization.Get("GAME_VERSION"), string.Empty);
		this.gameVer.text = Main.GetInstance().BundleVersion;
		this.refreshButtonPosition();
		this.operationButton.SetActive(true);
		this.webViewBG.SetActive(false);
		this.webView = WebViewManager.GetInstance();
		// Filled from the current role data now, then again by the PLAYERINFO callback registered
		// below, which _OnClose removes.
		this.SetRoleInfo(null);
		if (null != this.allFAQItem && this.allFAQItem.Length > 0)
		{
			this.OnHelpItemClick(this.allFAQItem[0].gameObject);
		}
		// Builds nothing unless the server tab is already active; OnTabSelected rebuilds the list
		// when that tab is chosen.
		this.MakeServList();
		DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, new DynamicDataCenter.DataReceiveDelegate(this.SetRoleInfo), true);
	}

	public void SetRoleInfo(params object[] paras)
	{
		if (RoleDataCenter.roleInfoData.roleInfoBean == null)
		{
			UnityEngine.Debug.LogError("There is no player info data");
			return;
		}
		int lv = RoleDataCenter.roleInfoData.roleInfoBean.lv;
		this.labelName.text = RoleDataCenter.roleInfoData.roleInfoBean.name;
		this.headImg.SetImage(RoleDataCenter.roleInfoData.roleInfoBean.image);
		this.labelLevel.text = "Lv." + lv.ToString();
		this.labelUID.text = "UID:" + RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString();
		PlayerExpTemplateVO playerExpTemplateVO = StaticDataCenter.GetPlayerExpTemplateVO(lv);
		if (playerExpTemplateVO != null)
		{
			this.labelExp.text = string.Format("{0}/{1}", RoleDataCenter.roleInfoData.roleInfoBean.curExp, playerExpTemplateVO.exp);
			// curExp is cast to float before dividing, so 30 of 120 experience gives 0.25 rather
			// than an integer 0.
			this.sliderExp.value = (float)RoleDataCenter.roleInfoData.roleInfoBean.curExp / playerExpTemplateVO.exp;
		}
		else
		{
			UnityEngine.Debug.Log(string.Format("player exp template id = {0} is not found", lv));
		}
	}

	private void MakeServList()
	{
		if (!this.servGo.activeSelf)
		{
			return;
		}
		// Sorts the shared server list in place, so any other reader of gameServersDataAll also
		// sees this order.
		LevelManagerLogin.gameServersDataAll.Sort(new Comparison<GameServerVO>(this.SortServ));
		this.servGrid.SetInfoList<GameServerVO>(LevelManagerLogin.gameServersDataAll, this.servItem, false, false);
		this.servGrid.SetCallBackFunction(base.gameObject, "OnServSelected", true);
	}

	/// <summary>
	/// Orders the current server first, then servers with a login record, then by descending id.
	/// For example, with current server 3, ids 1, 3 and 5, and a record only for 1: 3 comes first,
	/// then 1, then 5.
	/// </summary>
	private int SortServ(GameServerVO s1, GameServerVO s2)
	{
		GameServerEverLogedVO everLogined = LevelManagerLogin.GetInstance().GetEverLogined(s1.serverID);
		GameServerEverLogedVO everLogined2 = LevelManagerLogin.GetInstance().GetEverLogined(s2.serverID);
		if (s1.serverID != s2.serverID && s1.serverID == LevelManagerLogin.curSlectedGameServer.serverID)
		{
			return -1;
		}
		if (s1.serverID != s2.serverID && s2.serverID == LevelManagerLogin.curSlectedGameServer.serverID)
		{
			return 1;
		}
		if (everLogined != null && everLogined2 == null)
		{
			return -1;
		}
		if (everLogined == null && everLogined2 != null)
		{
			return 1;
		}
		// A positive result puts s2 first, so larger ids come first.
		return s2.serverID - s1.serverID;
	}

	/// <summary>
	/// For the all-in-one SDK, lays the buttons out on a three-by-two grid, giving each button the
	/// platform supports the next free slot and hiding the rest; other builds only relabel the
	/// buttons and toggle the BBS button.
	/// </summary>
	private void refreshButtonPosition()
	{
		if (PlatformManager.IsAllInOneSDK())
		{
			this.qqAdress.gameObject.SetActive(false);
			// Slots run left to right along the top row and then the bottom row, and the
			// announcement and team buttons always take the first two.
			Vector3[] slots = new Vector3[6];
			slots[0] = new Vector3(-180f, 121f, 0f);
			slots[1] = new Vector3(0f, 121f, 0f);
			slots[2] = new Vector3(180f, 121f, 0f);
			slots[3] = new Vector3(-180f, 55f, 0f);
			slots[4] = new Vector3(0f, 55f, 0f);
			slots[5] = new Vector3(180f, 55f, 0f);
			UILabel label = null;
			MonoBehaviour.print("refreshButtonPosition");
			int slotIndex = 0;
			// At most six buttons are placed (announcement, team, switch, BBS, bug, logout), so
			// slotIndex never passes the end of the array.
			this.AnnoumentButton.transform.localPosition = slots[slotIndex++];
			this.TeamButton.transform.localPosition = slots[slotIndex++];
			if (PlatformManager.IsSupportSwitchAccount())
			{
				this.SwitchUserButton.transform.localPosition = slots[slotIndex++];
			}
			else
			{
				this.SwitchUserButton.SetActive(false);
			}
			if (PlatformManager.IsSupportUserCenter() && !FunctionOpenMgr.CheckFunctionOffByGM((int)EmFunctionID.BBSBtn))
			{
				MonoBehaviour.print("MinoLorGameSdk.isOpenUserCenterSupport()||QuickSDKGameSdk.isOpenUserCenterSupport()");
				// Each button's label is read from its first child.
				label = this.BbsButton.transform.GetChild(0).GetComponent<UILabel>();
				label.text = StormLocalization.Get("GAME_usercenter");
				this.BbsButton.transform.localPosition = slots[slotIndex++];
			}
			else
			{
				this.BbsButton.SetActive(false);
			}
			this.BugButton.transform.localPosition = slots[slotIndex++];
			label = this.BugButton.transform.GetChild(0).GetComponent<UILabel>();
			label.text = StormLocalization.Get("GAME_service");
			if (PlatformManager.IsSupportLogout())
			{
				label = this.LogoutButton.transform.GetChild(0).GetComponent<UILabel>();
				label.text = StormLocalization.Get("GAME_cancellation");
				this.LogoutButton.transform.localPosition = slots[slotIndex++];
			}
			else
			{
				this.LogoutButton.SetActive(false);
			}
		}
		else
		{
			UILabel label = null;
			label = this.BbsButton.transform.GetChild(0).GetComponent<UILabel>();
			label.text = StormLocalization.Get("OPEN_BBS");
			label = this.BugButton.transform.GetChild(0).GetComponent<UILabel>();
			label.text = StormLocalization.Get("GAME_FEEDBACK");
			label = this.LogoutButton.transform.GetChild(0).GetComponent<UILabel>();
			label.text = StormLocalization.Get("OUT_ACCOUNT");
			// The BBS function switched off by GM hides the BBS button in both layouts.
			this.BbsButton.SetActive(!FunctionOpenMgr.CheckFunctionOffByGM((int)EmFunctionID.BBSBtn));
		}
	}

	protected override void _OnClose()
	{
		// The delegate must match the one registered in _OnOpen, so that no player data update
		// reaches the closed panel.
		DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, new DynamicDataCenter.DataReceiveDelegate(this.SetRoleInfo));
	}

	public void SetMusic()
	{
		// Toggles from the current state and reads it back, so the button shows what AudioMgr
		// holds.
		AudioMgr.SetMusicOnOff(!AudioMgr.GetMusicOnOff);
		this.buttonMusic.Switch(AudioMgr.GetMusicOnOff, false);
	}

	public void SetSound()
	{
		AudioMgr.SetVoiceOnOff(!AudioMgr.GetVoiceOnOff);
		this.buttonSound.Switch(AudioMgr.GetVoiceOnOff, false);
	}

	public void SetGameGraphics()
	{
		// Only LOW switches to HIGH; any other type, including HIGH, switches to LOW.
		if (GameSettingData.GetGameGraphicsType == GameGraphicsType.LOW)
		{
			GameSettingData.SetGraphicsType(GameGraphicsType.HIGH);
			this.buttonGraphics.Switch(true, false);
		}
		else
		{
			GameSettingData.SetGraphicsType(GameGraphicsType.LOW);
			this.buttonGraphics.Switch(false, false);
		}
	}

	public void OnPushMessageValueChange()
	{
		if (this.gameObjectTogglePushMessage.value)
		{
			this.SetPushMessage();
		}
		else
		{
			this.SetNoPushMessage();
		}
	}

	public void SetPushMessage()
	{
		this.SetPushMessageType(PushMessageStatus.ENABLE);
	}

	public void SetNoPushMessage()
	{
		this.SetPushMessageType(PushMessageStatus.DISABLE);
	}

	private void SetPushMessageType(PushMessageStatus type)
	{
		GameSettingData.SetPushMesageType(type);
	}

	public void LogoutAccount()
	{
		// When the platform logout returns false, the game falls back to its own return to the
		// login screen.
		if (!PlatformManager.LogOut())
		{
			Main.ReturnTOLogin(true, false);
		}
	}

	public void OpenBBS()
	{
		this.webViewBG.SetActive(true);
		this.webView.OpenWebViewCall(StormLocalization.Get("Setting_BBS_address"), 20, 20, 20, 70);
	}

	public void CloseBBS()
	{
		this.webViewBG.SetActive(false);
		this.webView.CloseWebViewCall();
	}

	public void ReturnBBS()
	{
		this.webView.ReturnWebViewCall();
	}

	public void OpenAnnouncement()
	{
		Main.GetInstance().OpenGameNotice(false);
	}

	public void AccountBind()
	{
		if (LevelManagerLogin.isYKLogin)
		{
			LevelManagerLogin.isBindAccountIng = true;
			UIPanelManagerLocal.instance.OpenPanel("Login/BindAccountRegistpanel", new object[0]);
		}
	}

	private void Update()
	{
		// Checked every frame because isYKLogin can change while the panel is open; SetActive is
		// called only when the states differ.
		if (LevelManagerLogin.isYKLogin != this.AccountBindButton.activeSelf)
		{
			this.AccountBindButton.SetActive(LevelManagerLogin.isYKLogin);
		}
	}

	public void FeedBackBug()
	{
		// Uses the platform's feedback screen when it opens; otherwise the bug-report address
		// opens in the browser.
		if (!PlatformManager.OpenCustomerFeedback())
		{
			Application.OpenURL(SetUpInfoManager.GetInstance().GetBugReportAddress());
		}
	}

	public void OnWhatsupappBtnClick()
	{
		Application.OpenURL(StormLocalization.Get("Setting_Whatsapp_Address"));
	}

	public void OnFacebookBtnClick()
	{
		Application.OpenURL(StormLocalization.Get("Setting_Facebook_Address"));
	}

	public void ShowTeam()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/TeamPanel", new object[0]);
	}

	public void SwitchUser()
	{
		// Returns to login first; only two platform types then also call their SDK's
		// switch-account function.
		Main.ReturnTOLogin(true, true);
		BasePlatform currentPlatformController = PlatformManager.GetCurrentPlatformController();
		if (currentPlatformController != null && (PlatformManager.platformType == 68 || PlatformManager.platformType == 31))
		{
			if (PlatformManager.platformType == 68)
			{
				MinoLorGameSdk.Gallenex_SwitchAccount();
			}
			else if (PlatformManager.platformType == 31)
			{
				QuickSDKGameSdk.openSwitchAccount();
			}
		}
	}

	/// <summary>
	/// Joins whole lines, each followed by a newline, until the chunk passes 200 characters, then
	/// stores it and starts a new one. For example, 99-character lines give three-line chunks of
	/// 300 characters, because two lines reach exactly 200, which is not over the limit.
	/// </summary>
	public void InitGameAgreementLeft(byte[] resBytes)
	{
		ByteReader byteReader = new ByteReader(resBytes);
		UISetting.agreementLeftStr.Clear();
		string text = string.Empty;
		while (byteReader.canRead)
		{
			text = text + byteReader.ReadLine() + "\n";
			if (text.Length > 200)
			{
				UISetting.agreementLeftStr.Add(text);
				text = string.Empty;
			}
		}
	}

	/// <summary>
	/// Same chunking as the left text, but static and filling the right list.
	/// </summary>
	public static void InitGameAgreementRight(byte[] resBytes)
	{
		ByteReader byteReader = new ByteReader(resBytes);
		UISetting.agreementRightStr.Clear();
		string text = string.Empty;
		while (byteReader.canRead)
		{
			text = text + byteReader.ReadLine() + "\n";
			if (text.Length > 200)
			{
				UISetting.agreementRightStr.Add(text);
				text = string.Empty;
			}
		}
	}

	public void OnBtnCdkCLick()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/CDKPanel", new object[0]);
	}

	public void OnBtnChangeIconClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/ChangeIconPanel", new object[0]);
	}

	public void OnBtnChangeNameClicked()
	{
		// The panel closes before the rename request is sent.
		this.CloseClick();
		RoleCGMessage.CG_ReFreshname(true);
	}

	public void OnBtnCopyUIDClicked()
	{
		AndroidIntraction.CopyText(new object[]
		{
			RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString()
		});
		UIPopTipsManager.PopText(StormLocalization.Get("RoleDetail_button_CopyUID_OK"), true, "ffffff");
	}

	public void OnHelpItemClick(GameObject item)
	{
		// Every FAQ highlight is cleared first, so a null item or one without the FAQ component
		// leaves none selected.
		for (int i = 0; i < this.allFAQItem.Length; i++)
		{
			this.allFAQItem[i].Select(false);
		}
		if (item == null)
		{
			return;
		}
		UISetting_FAQCtrl faqCtrl = item.GetComponent<UISetting_FAQCtrl>();
		if (faqCtrl == null)
		{
			return;
		}
		faqCtrl.Select(true);
		HelpTemplateVO templateVO = HelpTemplateVODataCenter.GetTemplateVO(faqCtrl.helpID, true);
		// The saved announcement string is used when the FAQ's help id has no template; entries
		// are separated by '|'.
		string[] entries = GameSettingData.AnnouncementSave.Split(new char[]
		{
			'|'
		});
		if (templateVO != null)
		{
			entries = templateVO.HelpTitle.Split(new char[]
			{
				'|'
			});
		}
		List<NoticeInfo> notices = ParseNotices(entries);
		this.contentList.Set(notices.Count, notices, 0, true, true);
		this.contentList.SetCallBackFunction(base.gameObject, "OnItemClicked");
	}

	/// <summary>
	/// The notices of the entries (each its title, text, then optionally index, type and picture id),
	/// highest index first.
	/// </summary>
	public static List<NoticeInfo> ParseNotices(string[] entries)
	{
		List<NoticeInfo> notices = new List<NoticeInfo>();
		// Entries without '&' are skipped; a non-numeric index, type or picture id makes int.Parse
		// throw.
		for (int j = 0; j < entries.Length; j++)
		{
			string[] parts = entries[j].Split(new char[]
			{
				'&'
			});
			if (parts.Length > 1)
			{
				NoticeInfo noticeInfo = new NoticeInfo();
				noticeInfo.title = StormLocalization.Get(parts[0]);
				noticeInfo.info = StormLocalization.Get(parts[1]);
				if (parts.Length > 2)
				{
					noticeInfo.index = int.Parse(parts[2]);
				}
				if (parts.Length > 3)
				{
					noticeInfo.type = (NoticeType)int.Parse(parts[3]);
				}
				if (parts.Length > 4)
				{
					noticeInfo.textureID = int.Parse(parts[4]);
				}
				notices.Add(noticeInfo);
			}
		}
		// OrderBy is stable, so after reversing, the highest index comes first and equal indexes
		// keep reverse input order: indexes 2a, 5, 2b come out as 5, 2b, 2a.
		notices = notices.OrderBy((NoticeInfo x) => x.index).Reverse<NoticeInfo>().ToList<NoticeInfo>();
		return notices;
	}

	/// <summary>
	/// Keeps at most one item open: clicking a different item while another is open first collapses
	/// the open one and toggles the new one only from the collapse callback.
	/// </summary>
	private void OnItemClicked(UIAnnouncementItem item)
	{
		this.infoScrollView.DisableSpring();
		if (this.selectItem != null)
		{
			if (this.selectItem.myIndex != item.myIndex)
			{
				if (!this.selectItem.isCollapsed)
				{
					this.selectItem.HideClick(delegate
					{
						item.ClickTitleBar();
						// If the previous item has left the view, the panel is reset to the top
						// and moved by one title bar height per index, so index 3 with 60-unit
						// bars moves 180.
						if (!this.selectItem.widget.isVisible)
						{
							this.infoPanel.transform.localPosition = Vector3.zero;
							this.infoPanel.clipOffset = Vector2.zero;
							this.infoScrollView.MoveRelative(new Vector3(0f, (float)(item.titleBarHeight * item.myIndex), 0f));
						}
					});
				}
				else
				{
					item.ClickTitleBar();
				}
			}
			else
			{
				item.ClickTitleBar();
			}
		}
		else
		{
			item.ClickTitleBar();
		}
		// Stored even when it is the same item, so the next click compares against it.
		this.selectItem = item;
	}

	public void OnTabSelected(int index)
	{
		// Shows exactly one of the four tab roots; any other index changes nothing.
		switch (index)
		{
		case 0:
			this.charactorGo.SetActive(true);
			this.setGo.SetActive(false);
			this.helpGo.SetActive(false);
			this.servGo.SetActive(false);
			break;
		case 1:
			this.charactorGo.SetActive(false);
			this.setGo.SetActive(true);
			this.helpGo.SetActive(false);
			this.servGo.SetActive(false);
			break;
		case 2:
			this.charactorGo.SetActive(false);
			this.setGo.SetActive(false);
			this.helpGo.SetActive(true);
			this.servGo.SetActive(false);
			break;
		case 3:
			this.charactorGo.SetActive(false);
			this.setGo.SetActive(false);
			this.helpGo.SetActive(false);
			this.servGo.SetActive(true);
			// Rebuilt after activation because MakeServList does nothing while the server root is
			// inactive.
			this.MakeServList();
			break;
		}
	}

	public void OnServSelected(UISuperGridItemCtrl data)
	{
		if (data == null)
		{
			return;
		}
		UIPanelManagerGlobal.instance.OpenPanel("Global/UILogPanel", new object[]
		{
			LogPanelType.type_01,
			StormLocalization.Get("ConfirmSwitchServer"),
			base.gameObject,
			"ConfirmSwitch",
			"CancelSwitch"
		});
		// Cached so that ConfirmSwitch, which the dialog calls by name, knows which server was
		// picked.
		this.sgicCache = (ServGridItemCtrl)data;
	}

	private void ConfirmSwitch()
	{
		// The server is looked up again by its id instead of using the row's own object.
		LevelManagerLogin.curSlectedGameServer = Main.GetGameServerDataByID(this.sgicCache.servData.serverID);
		DownloadManager.instance.RequestCenterServer(new RequestTextCallBack(this.GetResourchBanchVersion));
		this.CloseClick();
	}

	private void CancelSwitch()
	{
		UIPanelManagerGlobal.instance.ClosePanel("Global/UILogPanel", false);
	}

	private void GetResourchBanchVersion(string strResponse)
	{
		// When the response is not accepted, nothing further happens.
		if (!DownloadManager.instance.SetServerInfos(strResponse))
		{
			return;
		}
		// User data is cleared only after the server info is accepted.
		Main.ClearLastUserData(false);
		// The resource check runs when the offline debug flag is off and the fast version compare
		// returns true; otherwise login moves straight to the game server.
		if (!TDDebug.DonotCheckRes_WorkOffline && ResourceManager.GetInstance().CompareVersionFast(false))
		{
			DownloadManager.GetIntance().SetState(DownloadManager.STATE_CHECKDOWNLOAD);
		}
		else
		{
			LevelManagerLogin.GetInstance().SetLoginState(LoginState.LS_LOGIN_GAMESERVER, new object[0]);
		}
	}
}
