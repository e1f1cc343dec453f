/*
 * Shows a daily-instance result as a chain of animations in which each end callback starts the
 * next: title, three stars, reward grid, then the OK button. SetData hides all four parts and
 * stores the message before the chain starts. The return button goes back to the city's
 * daily-instance panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class DailyResultPanel : UIPanelCtrlBase
{
	public FbJieSuanWinTitleAnimation titleAnimation;

	public FbJieSuanStarAnimation starAnimation;

	public FbJieSuanWinAwardGridAnimation awardGridAnimation;

	public FbJieSuanWinBtnAnimation okBtnAnimation;

	public AwardGridCtrl awardGrid;

	private GC_War_End_Msg resultMsg;

	/// <summary>
	/// Inspector toggle: setting it replays SetData once with the stored message, then clears
	/// itself.
	/// </summary>
	public bool test;

	private void Update()
	{
		if (this.test)
		{
			this.SetData(this.resultMsg);
			this.test = false;
		}
	}

	private void InitUI()
	{
		this.titleAnimation.gameObject.SetActive(false);
		this.starAnimation.gameObject.SetActive(false);
		this.awardGridAnimation.gameObject.SetActive(false);
		this.okBtnAnimation.gameObject.SetActive(false);
	}

	protected override void _OnOpen(params object[] obj)
	{
		// Expects a GC_War_End_Msg as the first argument; a value of any other type makes the cast
		// throw.
		if (obj.Length == 0)
		{
			Debug.LogError("params error");
			return;
		}
		GC_War_End_Msg data = (GC_War_End_Msg)obj[0];
		this.SetData(data);
	}

	private void SetData(GC_War_End_Msg data)
	{
		this.InitUI();
		this.resultMsg = data;
		if (data == null)
		{
			Debug.LogError("account data is null");
			return;
		}
		this.ShowTitle();
	}

	public void ShowTitle()
	{
		this.titleAnimation.gameObject.SetActive(true);
		this.titleAnimation.Play(new AnimationPlayEndDelegate(this.ShowStar));
	}

	public void ShowStar()
	{
		this.starAnimation.gameObject.SetActive(true);
		this.starAnimation.Play(3, new AnimationPlayEndDelegate(this.ShowAwardGrid));
	}

	public void ShowAwardGrid()
	{
		this.awardGridAnimation.gameObject.SetActive(true);
		// Only the first entry of RewardsList is shown. With no entries the grid stays empty, but
		// the chain still moves on.
		if (this.resultMsg.RewardsList != null && this.resultMsg.RewardsList.Count > 0)
		{
			List<RewardData> list = new List<RewardData>();
			foreach (RewardData current in this.resultMsg.RewardsList[0].rewardDataList)
			{
				list.Add(current);
			}
			this.awardGrid.ShowAwards(list, false, false, 0f);
		}
		this.awardGridAnimation.Play(new AnimationPlayEndDelegate(this.ShowOKBtn));
	}

	public void ShowOKBtn()
	{
		this.okBtnAnimation.Play(true, null);
		// Clears the stored battle result once the chain has finished.
		BattleFieldDataCenter.battleJieSuanMsg = null;
	}

	public void OnBtnReturnToCityClicked()
	{
		Main.SetChangeScenePanel("City/DailyInstance");
		Main.StartCityScene();
	}
}
