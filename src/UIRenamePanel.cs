/*
 * Drives the rename panel. On open it decides whether this rename costs diamonds, which is the
 * case when the role's rename count is nonzero. It may play a dialogue before showing the
 * controls, and it fills the name field or asks the server for a random name. For a paid rename it
 * subscribes to player-info updates so the cost stays current. OnSaveNameClicked checks the typed
 * name locally, checks diamonds for a paid rename, then sends the request; RenameOK applies the
 * accepted name and closes the panel. The two static flags are one-shot switches that callers set
 * before opening and that are cleared here once read.
 */
using UnityEngine;
using System;

public class UIRenamePanel : UIPanelCtrlBase
{

    public static bool showDialogue = false;

    public static bool showBlackBg;

    public int renameDlgID;

    public UIInput inputName;
    public UILabel lblConsumeDiamond;
    public GameObject objRenameTimesUsedUp;
    public UIButton3 btnRenameOK;

    public GameObject ctrlGroup;

    public UISprite blackBg;

    PlayerRenameTemplateVO playerRenameTemp = null;
    bool isRenamepanel = false;

    bool isRenamePanelOpen = true;	//	firstly panel is open

    protected override void _OnOpen(params object[] obj)
    {
        string name = String.Empty;
        // A nonzero rename count marks a paid rename. The same flag shows the cost label and
        // used-up marker and adds the player-info callback, and _OnClose uses it again to remove
        // that callback.
        isRenamepanel = RoleDataCenter.roleInfoData.roleInfoBean.renamecount != 0;

        if (obj.Length >= 1)
        {
            name = (string)obj[0];
        }

        bool showFx = true;
        if (showDialogue)
        {
            showDialogue = false;
            // A dialogue plays only when an ID is set. In that case the controls stay hidden until
            // OnDlgPlayFinished turns them on.
            if (renameDlgID > 0)
            {
                showFx = false;
                DialogueLogic.PlayDialog(renameDlgID, false, OnDlgPlayFinished);
            }
        }

        if (showBlackBg)
        {
            blackBg.alpha = 1;
            showBlackBg = false;
        }
        else
        {
            blackBg.alpha = 0.75f;
        }

        // With no name passed in, the server is asked for a random name. SetName below still
        // writes the empty name into the field.
        if (string.IsNullOrEmpty(name))
        {
            OnRandomNameClicked();
        }

        ctrlGroup.SetActive(showFx);

        SetName(name);

        lblConsumeDiamond.gameObject.SetActive(isRenamepanel);
        objRenameTimesUsedUp.SetActive(isRenamepanel);

        if (isRenamepanel)
            DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, UpdateConsumeDiamond, true);
    }

    protected override void _OnClose()
    {
        isRenamePanelOpen = true;

        if (isRenamepanel)
            DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, UpdateConsumeDiamond);
    }

    protected override void _OnResume()
    {
        // Only the first resume after an open runs the base resume; _OnClose sets the flag again
        // for the next open.
        if (isRenamePanelOpen)
        {
            base._OnResume();
            isRenamePanelOpen = false;
        }
    }

    public void UpdateConsumeDiamond(params object[] objs)
    {
        // Looks up the template for the current rename count. A null template means no paid rename
        // is left: the cost label hides, the used-up marker shows when the count is above zero,
        // and OK is disabled. A template with cost 50 shows "50" and keeps OK enabled.
        playerRenameTemp = PlayerRenameTemplateVODataCenter.GetTemplateVO(
        RoleDataCenter.roleInfoData.roleInfoBean.renamecount, true);

        lblConsumeDiamond.gameObject.SetActive(playerRenameTemp != null);
        lblConsumeDiamond.text = playerRenameTemp != null ?
            playerRenameTemp.cost.ToString() : String.Empty;

        objRenameTimesUsedUp.SetActive(
            RoleDataCenter.roleInfoData.roleInfoBean
            .renamecount > 0 && playerRenameTemp == null);
        btnRenameOK.isEnabled = playerRenameTemp != null;
    }

    public void OnSaveNameClicked()
    {
        var name = inputName.label.text;

        //临时过度功能  账号限制
        if (SystemDataCenter.IsConfirmRule(name))
        {
            MUtils.ShowNoticeWithoutCancel(StormLocalization.Get("name_is_denied"), null);
            return;
        }

        if (string.IsNullOrEmpty(name))
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Rename_Null_Name"));
            return;
        }
        var m_NameLength = StaticDataCenter.GetConstVO().player_name_max;
        if (MUtils.GetCharactorCount(name) > m_NameLength)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Rename_Long_Name"));
            return;
        }
        // 合服时当前角色名字要去掉服务器前缀后再比较，这样可以避免不需要的扣费
        string[] serverNames = RoleDataCenter.roleInfoData.roleInfoBean.name.Split(new char[] { '.' }, 2);
        string renameServerName = string.Empty;

        if (SystemDataCenter.isCombineServer > 0)
        {
            renameServerName = serverNames.Length > 1 ? serverNames[1] : serverNames[0];
        }
        else
        {
            renameServerName = RoleDataCenter.roleInfoData.roleInfoBean.name;
        }
        if (name.Equals(renameServerName))
        {
            UIPopTipsManager.PopText(StormLocalization.Get("RoleRename_SameWithCur"));
            return;
        }

        if (isRenamepanel)
        {
            // playerRenameTemp is set only in UpdateConsumeDiamond, so a paid rename depends on
            // that callback having run first. Too few diamonds opens the diamond source panel and
            // closes this one instead of sending the rename.
            if (playerRenameTemp.cost > RoleDataCenter.roleInfoData.roleResBean.diamond)
            {
                UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, EItemType.Diamond);
                CloseClick();
                return;
            }
        }
        RoleCGMessage.CG_Rename(name);
    }

    public void OnRandomNameClicked()
    {
        RoleCGMessage.CG_ReFreshname();
    }

    public void OnDlgPlayFinished()
    {
        ctrlGroup.SetActive(true);
    }

    public void RenameOK(string name)
    {
        RoleDataCenter.UpdateRoleName(name);
        uimgr.ClosePanel(_panelID);
    }

    public void SetName(string name)
    {
        if (inputName != null)
        {
            inputName.label.text = name;
        }
    }


    public void OnClick()
    {
        // Clicks are ignored while the controls are hidden during the dialogue, and while the role
        // has no name yet, so a nameless role cannot dismiss the panel.
        if (!ctrlGroup.activeSelf)
            return;
        if (string.IsNullOrEmpty(RoleDataCenter.roleInfoData.roleInfoBean.name))
            return;

        CloseClick();
    }

}
