/*
 * Plays a rock-paper-scissors round for a mystery-land event. Opening the panel clears any old
 * result, shows the player's name and plays the hide animation. When the server reply arrives,
 * OnMorraResultReceived stores it and starts an animation with both hands on rock. When that
 * animation ends, ShowResult reveals the real hands and opens the reward panel if the reply lists
 * rewards. Closing is refused until the result has been revealed. It then tells the event panel
 * whether the left side won, drew or lost.
 */
using UnityEngine;
using System.IO.Compression;

public class MysteryLandMorraPanel : UIPanelCtrlBase
{
	public UILabel leftPlayerNameLabel;

	public UILabel rightPlayerNameLabel;

	public MysteryLandMorraPanelItem leftItem;

	public MysteryLandMorraPanelItem rightItem;

	public UIAnimManager showResultAnim;

	public UIAnimManager hideResultAnim;

	public UIAnimManager prepareResultAnim;

	private bool isPlayOverMarra = false;

	public GC_Select_Incident_Msg result;

	protected override void _OnOpen(params object[] obj)
	{
		this.result = null;
		this.Show();
	}

	protected override void _OnResume()
	{
	}

	protected override void _OnPause()
	{
	}

	protected override void _OnClose()
	{
	}

	private void Show()
	{
		this.isPlayOverMarra = false;
		this.leftPlayerNameLabel.text = RoleDataCenter.roleInfoData.roleInfoBean.name;
		this.BackToIdle();
	}

	public void StartShowMarraResult()
	{
		this.leftItem.SetMorraType(OperationHappyGoMorraDataCenter.MorraType.ROCK);
		this.rightItem.SetMorraType(OperationHappyGoMorraDataCenter.MorraType.ROCK);
		this.showResultAnim.Play();
		this.showResultAnim.playOverCallBack = new VoidDelegate(this.ShowResult);
	}

	public void ShowResult()
	{
		this.isPlayOverMarra = true;
		this.leftItem.SetMorraType(MysteryLandMorraPanel.GetMorraType(this.result.C_result));
		this.rightItem.SetMorraType(MysteryLandMorraPanel.GetMorraType(this.result.S_result));
		if (this.result.list.Count>0)
		{
			UIPanelManagerLocal.instance.OpenPanel("Global/CommonRewardPanel", new object[]{this.result.list});
		}
	}

	/// <summary>
	/// The server codes are 2 rock, 3 scissors and 4 paper. Any other code logs an error and falls
	/// back to paper.
	/// </summary>
	public static OperationHappyGoMorraDataCenter.MorraType GetMorraType(int r)
	{
		if (r == 2)
		{
			return OperationHappyGoMorraDataCenter.MorraType.ROCK;
		}
		if (r == 3)
		{
			return OperationHappyGoMorraDataCenter.MorraType.SCISSORS;
		}
		if (r == 4)
		{
			return OperationHappyGoMorraDataCenter.MorraType.PAPER;
		}
		Debug.LogError("unkown morra result");
		return OperationHappyGoMorraDataCenter.MorraType.PAPER;
	}

	/// <summary>
	/// This is the reverse of GetMorraType; any type other than rock or scissors maps to 4.
	/// </summary>
	public static int GetMorrayTypeInt(OperationHappyGoMorraDataCenter.MorraType morraType)
	{
		if (morraType == OperationHappyGoMorraDataCenter.MorraType.ROCK)
		{
			return 2;
		}
		if (morraType == OperationHappyGoMorraDataCenter.MorraType.SCISSORS)
		{
			return 3;
		}
		return 4;
	}

	public void BackToIdle()
	{
		this.hideResultAnim.Play();
	}

	public override void CloseClick()
	{
		// Both guards keep the panel open until a reply has arrived and its reveal animation has
		// finished.
		if (this.result == null)
		{
			return;
		}
		if (!this.isPlayOverMarra)
		{
			return;
		}
		base.CloseClick();
		MysteryLandEventPanel panelSimply = UIPanelManagerLocal.instance.GetPanelSimply("City/MysteryLandEventPanel") as MysteryLandEventPanel;
		// C_result is the left hand, shown next to the player's own name. It wins on rock over
		// scissors, scissors over paper and paper over rock. For example, C 4 against S 2 wins, so
		// end words 2 are shown; equal codes give 4 and any other pair gives 3.
		if ((this.result.C_result == 2 && this.result.S_result == 3) || (this.result.C_result == 3 && this.result.S_result == 4) || (this.result.C_result == 4 && this.result.S_result == 2))
		{
			panelSimply.ShowEndWords(2);
			return;
		}
		if (this.result.C_result == this.result.S_result)
		{
			panelSimply.ShowEndWords(4);
			return;
		}
		panelSimply.ShowEndWords(3);
	}

	public void OnMorraResultReceived(GC_Select_Incident_Msg msg)
	{
		this.result = msg;
		this.StartShowMarraResult();
	}
}
