/*
 * Switches the competition main page between the signup view and the top-8 view by competition
 * status, and shows or opens the buff choice for top-8 players. OnOpen subscribes OnStatusChange
 * to status and signup-state updates. OnStatusChange redraws only when status, round or signup
 * state changed since the last redraw. OnClose unsubscribes and resets those remembered values, so
 * the next open redraws.
 */
using UnityEngine;

public class CompetitionMainFieldPage : MonoBehaviour
{
	public GameObject signUpGroup;

	public GameObject heroModelGroup;
	//8强
	public CompetionTop8Ctrl top8Ctrl;

	//投注按钮
	public UIButton3 betbutton;

	public UIButton3 lightSignUpBtn;
	public UIButton3 missSignUpBtn;

	public UIImageCtrl buffIcon;
	public GameObject selectBuff;
	public UILabel buffDesLabel;

	public GameObject mainObj;
	public GameObject buffObj;
	/// <summary>
	/// Last drawn values. preSignUp starts at -1, so the first call never matches 0 or 1.
	/// </summary>
	private EmCompetitionStatus preStatus = EmCompetitionStatus.NONE;
	private int preRound = 0;
	private int preSignUp = -1;

	public void OnOpen()
	{
		//显示报名或者8强等
		DynamicDataCenter.RequestData(EmDataType.Competition_Status, OnStatusChange);
		DynamicDataCenter.RequestData(EmDataType.Competition_SignState, OnStatusChange);
	}

	public void OnClose()
	{
		DynamicDataCenter.RemoveCallBack(EmDataType.Competition_Status, OnStatusChange);
		DynamicDataCenter.RemoveCallBack(EmDataType.Competition_SignState, OnStatusChange);
		DynamicDataCenter.RemoveCallBack(EmDataType.Competition_TodayKnockout, ShowTop8Data);

		top8Ctrl.gameObject.SetActive(false);

		preStatus = EmCompetitionStatus.NONE;
		preRound = 0;
		preSignUp = -1;
	}

	/// <summary>
	/// 主界面8强报名等 一级界面
	/// </summary>
	public void OnStatusChange(params object[] param)
	{
		int signupState = CompetitionDataCenter.HasSignUp ? 1 : 0;
		if(preStatus == CompetitionDataCenter.Status
			&& preRound == CompetitionDataCenter.RoundNum
			&& preSignUp == signupState)
		{
			return;
		}
		preSignUp = signupState;
		preStatus = CompetitionDataCenter.Status;
		preRound = CompetitionDataCenter.RoundNum;
		ShowCompetitionGroup();
		CheckBuffIconState();
	}

	/// <summary>
	/// 切换不同的赛事阶段显示
	/// </summary>
	void ShowCompetitionGroup()
	{
		// NONE leaves the page as it is.
		if(CompetitionDataCenter.Status == EmCompetitionStatus.NONE)
		{
			return;
		}

		// These four statuses share the signup view; any other status shows the top-8 view.
		if(CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP
		|| CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_BETTING_BUFF
		|| CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_BEGIN_SETTLEMENT
		|| CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP_END)//展示报名阶段
		{
			signUpGroup.SetActive(true);

			// During signup the lit button stays visible and is disabled once signed up. In the
			// three later statuses, signed-up players see the lit button disabled and others see
			// the missed button disabled.
			if(CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP)
			{
				missSignUpBtn.gameObject.SetActive(false);
				lightSignUpBtn.gameObject.SetActive(true);
				lightSignUpBtn.isEnabled = !CompetitionDataCenter.HasSignUp;
			}
			else
			{
				if(CompetitionDataCenter.HasSignUp)
				{
					missSignUpBtn.gameObject.SetActive(false);
					lightSignUpBtn.gameObject.SetActive(true);
					lightSignUpBtn.isEnabled = false;
				}
				else
				{
					missSignUpBtn.gameObject.SetActive(true);
					lightSignUpBtn.gameObject.SetActive(false);
					missSignUpBtn.isEnabled = false;
				}
			}

			// Betting is enabled only in the betting/buff status.
			betbutton.isEnabled = (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_BETTING_BUFF);

			heroModelGroup.SetActive(true);
			top8Ctrl.gameObject.SetActive(false);
		}
		else
		{
			signUpGroup.SetActive(false);
			heroModelGroup.SetActive(false);
			DisplayModelManager.ShowCompetitionHero(0,0,0);
			top8Ctrl.gameObject.SetActive(true);

			SetTop8Group();
		}
	}

	public void OnBuffSelectedButtonClick()
	{
		mainObj.SetActive(false);
		buffObj.SetActive(true);
		buffObj.GetComponent<CompetitionBuffPanel>().OnOpen();

		DisplayModelManager.ShowCompetitionHero(0, 0, 0);
	}

	public void CheckBuffIconState()
	{
		// The buff UI appears only in the betting/buff status, and only for players in the top 8.
		if(CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_BETTING_BUFF)
		{
			if(CompetitionDataCenter.AmIInTop8())
			{
				bool hasSelect = false;
				// Prefers buffDataMsg and falls back to mainMsg's buff id when no buff message
				// exists.
				if(CompetitionDataCenter.buffDataMsg == null)
				{
					hasSelect = CompetitionDataCenter.mainMsg.buffId > 0;
				}
				else
				{
					hasSelect = CompetitionDataCenter.buffDataMsg.buffId > 0;
				}

				buffIcon.gameObject.SetActive(hasSelect);
				selectBuff.gameObject.SetActive(!hasSelect);


				if(hasSelect)
				{
					int buffID = CompetitionDataCenter.buffDataMsg == null ?CompetitionDataCenter.mainMsg.buffId : CompetitionDataCenter.buffDataMsg.buffId;
					var buffTemplate = CompetitionBuffTemplateVODataCenter.GetTemplateVO(buffID, true);

					buffIcon.SetImage(buffTemplate.buffImageID);
					buffDesLabel.text = string.Format(StormLocalization.Get(CompetitionBuffPanel.buffContentLocalLiztion), 
						buffTemplate.libraryId == 1 ? "+" : "-", (buffTemplate.buffId / 100.0).ToString("F2"));
				}
				else
				{
					// With no buff chosen yet, the buff panel opens automatically and hides the
					// main object.
					buffDesLabel.text = string.Empty;
					mainObj.SetActive(false);
					buffObj.SetActive(true);
					buffObj.GetComponent<CompetitionBuffPanel>().OnOpen();
					
					DisplayModelManager.ShowCompetitionHero(0, 0, 0);
				}
			}
			else
			{
				buffDesLabel.text = string.Empty;
				buffIcon.gameObject.SetActive(false);
				selectBuff.gameObject.SetActive(false);
			}
		}
		else
		{
			buffDesLabel.text = string.Empty;
			buffIcon.gameObject.SetActive(false);
			selectBuff.gameObject.SetActive(false);
		}

	}

	/// <summary>
	/// Subscribes like OnOpen and also draws the group directly, skipping the change check.
	/// </summary>
	public void SetData()
	{
		OnOpen();
		ShowCompetitionGroup();
	}

	public void SetTop8Group()
	{
		// Stage 1 draws the held knockout result at once. Otherwise main contest info is
		// requested, and ShowTop8Data runs on Competition_TodayKnockout, which OnClose
		// unsubscribes.
		if(CompetitionDataCenter.contestStatus.stage == 1)
		{
			ShowTop8Data();
		}
		else 
		{
			ContestCGMessage.CG_Get_MainContestInfo(true);//主界面信息协议
			DynamicDataCenter.RequestData(EmDataType.Competition_TodayKnockout, ShowTop8Data);
		}
		CheckBuffIconState();
	}

	/// <summary>
	/// Re-requests contest status while in the battle status; in any other status it cancels its
	/// own invoke.
	/// </summary>
	void CheckBattleStateRepeat()
	{
		if(CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_ELIMINATE_START_BATTLE)
		{
			ContestCGMessage.CG_Get_ContestStatus(true);
		}
		else
		{
			CancelInvoke("CheckBattleStateRepeat");
		}
	}

	public void ShowTop8Data(params object[] param)
	{
		top8Ctrl.SetData(CompetitionDataCenter.CurKnockoutResoult,false);	
	}


	public void SetEndGroup()
	{

	}

	public void OnSignUpBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("Competition/CompetitionSignUpPanel");
		DisplayModelManager.ShowCompetitionHero(0,0,0);

		TDDebug.LogCompetition("OnSignUpBtnClicked");

	}

	public void OnBetBtnClicked()
	{
		TDDebug.LogCompetition("OnBetBtnClicked");


		// Outside the betting status only a tip is shown; otherwise the bet panel opens and this
		// page hides.
		if(CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_BETTING_BUFF)
		{
			UIPanelManagerLocal.instance.OpenPanel("Competition/CompetitionBetPanel");

			gameObject.SetActive(false);
			DisplayModelManager.ShowCompetitionHero(0,0,0);
		}
		else
		{
			UIPopTipsManager.PopText(StormLocalization.Get("Competition_OnlyBetTimeCanBet"));
		}
	}
}
