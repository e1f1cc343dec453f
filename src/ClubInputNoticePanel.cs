/*
 * Panel for editing the club announcement. It fills the input with the current announcement or a
 * localized default; the OK button replaces newlines, rejects empty or overlong text, and sends
 * the change with the club id only when the text differs. A static callback, if set, runs once on
 * close and is then cleared.
 */
using UnityEngine;

public class ClubInputNoticePanel : UIPanelCtrlBase
{

	public UIInput inputNotice; 

	public static VoidDelegate panelCloseCallback;
	protected override void _OnOpen (params object[] objs)
	{
		inputNotice.value = string.IsNullOrEmpty (ClubDataCenter.noticeInfo.affiche)? 
								StormLocalization.Get ("ClubAffiche_Default"):ClubDataCenter.noticeInfo.affiche;
		inputNotice.defaultText = inputNotice.value;
	}

	protected override void _OnClose ()
	{
		if (panelCloseCallback != null)
		{
			panelCloseCallback();
			panelCloseCallback = null;
		}
	}

	public void OnModifyOkBtnClicked()
	{
		string afficheContent = inputNotice.value;
		
		//去除换行符
		afficheContent = afficheContent.Replace ('\n', ' ');
		
		//检查公告是否输入为空
		if (string.IsNullOrEmpty (afficheContent))
		{
			//输入不能为空
			UIPopTipsManager.PopText (StormLocalization.Get ("Id_General_InputCannotBeEmpty"));
			return;
		}
		
		//检查公告是否与原公告相同，相同不需要改;
		if (ClubDataCenter.noticeInfo.affiche == afficheContent)
		{
			//修改成功
			UIPopTipsManager.PopText (StormLocalization.Get ("ClubRename_Success"));
			CloseClick ();
			return;
		}
		
		if (MUtils.GetCharactorCount (afficheContent) > StaticDataCenter.GetClubConstVO ().noticeCount)
		{
			//公告不能超过多少个字
			UIPopTipsManager.PopText (StormLocalization.Get ("ClubAffiche_MaxWords"));
			return;
		}
		
		ClubCGMessage.CG_Modify_Club_Affiche (afficheContent, ClubDataCenter.clubInfo.id);
		
		CloseClick ();
	}

	public void OnModifyCancelBtnClicked()
	{
		CloseClick ();
	}
}
