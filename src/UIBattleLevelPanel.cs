/*
 * Drives the level-progress strip of the battle screen: boss health, the daily-instance score
 * counter and slider, the elite star bar and the time-limit clock. InitBattle hides these pieces
 * before a wave. InitLevelInfo then chooses which ones to show from Main.battleType, Main.isXtreme
 * and Main.gameMode, and loads the reward template and monster totals that the score maths depend
 * on. Kills and boss damage arrive through SetEnemykilled, SetBossHp and the fly-ball callbacks,
 * and all of these end in SetScore or SetBoxScore. Awake publishes a single static instance and
 * OnDestroy clears it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIBattleLevelPanel : MonoBehaviour
{
	public BattleInfo battleInfo;

	public BossInfoCtrl bossInfo;

	public UIParticleEffect effectBoss;

	public GameObject daily_Score;

	public UIImageCtrl daily_imageScore;

	public UILabel daily_labelScore;

	public UILabel daily_DesScore;

	public HpSliderBase daily_sliderScore;

	public FlyBallManager scoreFlyBallManager;

	public static string[] iconScores = new string[0];

	public GameObject dailyScoreObj;

	public UIImageCtrl daily_imageScore_left;

	public UILabel daily_labelScore_left;

	public UIStarProgress starProgress;

	public GameObject goLimitTime;

	public UILabel labelTime;

	public UILabel labelTarget;

	/// <summary>
	/// Filled from the comma-separated bonus ids of the current daily instance, and cleared on each
	/// InitLevelInfo so that repeated calls don't stack entries.
	/// </summary>
	private List<BonusTemplateVO> bonusTempList = new List<BonusTemplateVO>();

	/// <summary>
	/// Denominator for SetBoxScore: in BOX mode it is the wave's npcLv, and for daily battles it is
	/// the score of all score monsters after conversion.
	/// </summary>
	private int totalScore;

	/// <summary>
	/// Number of score monsters in the wave, used as the denominator of the remaining-count text
	/// and slider in SetScore.
	/// </summary>
	private int totalMonster;

	/// <summary>
	/// Daily reward template whose rewardValues and itemNum are read by CalculateScore and the NPC
	/// reward text, so InitLevelInfo must load it before scores are shown.
	/// </summary>
	private RewardTemplateVO rewardTemp;

	public static UIBattleLevelPanel instance;

	/// <summary>
	/// Shared by ShowScoreBall and ShowBoxScoreBall: only the first of the two calls initializes
	/// the fly-ball manager, so whichever runs first fixes the hit callback.
	/// </summary>
	private bool inited;

	public const int SILVER_ICON = 9000502;

	public const int EXP_ICON = 9000504;

	public const int NPC_ICON = 9009202;

	public const int BOSS_ICON = 9000504;

	public const int BOX_ICON = 9007009;

	private void Awake()
	{
		UIBattleLevelPanel.instance = this;
	}

	private void OnDestroy()
	{
		UIBattleLevelPanel.instance = null;
	}

	public void InitBattle()
	{
		// The battle info block is skipped for wave 100001, while the other parts are still hidden
		// below.
		if (this.battleInfo != null && Main.waveID != 100001)
		{
			this.battleInfo.gameObject.SetActive(true);
			BattleInfo.Init();
		}
		this.bossInfo.gameObject.SetActive(false);
		this.daily_Score.SetActive(false);
		this.goLimitTime.SetActive(false);
		this.dailyScoreObj.gameObject.SetActive(false);
		this.labelTarget.gameObject.SetActive(false);
	}

	public void InitLevelInfo()
	{
		this.bossInfo.gameObject.SetActive(false);
		if (Main.battleType == BattleType.DAILY_BATTLE)
		{
			// Daily battles enable the component, but the default game-mode branch below can
			// disable it again.
			base.enabled = true;
			this.rewardTemp = RewardTemplateVODataCenter.GetTemplateVO(DailyInstanceDataCenter.curInstance.rewardType, true);
			string[] bonusIds = DailyInstanceDataCenter.curInstance.bonusType.Split(new char[]
			{
				','
			});
			this.bonusTempList.Clear();
			for (int i = 0; i < bonusIds.Length; i++)
			{
				// Each id is parsed with Convert.ToInt32, so a blank or non-numeric entry between
				// commas throws a FormatException.
				this.bonusTempList.Add(BonusTemplateVODataCenter.GetTemplateVO(Convert.ToInt32(bonusIds[i]), true));
			}
			this.totalMonster = LevelManagerBattle.instance.waveSpawn.GetTotalScoreMonster();
			// Converts the monster total into reward units through CalculateScore, which needs the
			// rewardTemp loaded just above.
			this.totalScore = this.CalculateScore(this.totalMonster);
			if (DailyInstanceDataCenter.curInstance != null)
			{
				this.daily_imageScore_left.SetImage(DailyInstanceDataCenter.curInstance.rewardIcon);
				this.daily_imageScore.SetImage(DailyInstanceDataCenter.curInstance.monsterIcon);
				this.dailyScoreObj.gameObject.SetActive(true);
			}
		}
		// Xtreme modes take precedence over the game mode: ELITE shows the star bar at full, BOX
		// counts down from npcLv, and only the remaining cases look at Main.gameMode.
		if (Main.isXtreme == BattleXtreme.ELITE)
		{
			this.daily_Score.SetActive(false);
			this.labelTarget.gameObject.SetActive(false);
			this.starProgress.gameObject.SetActive(true);
			this.starProgress.SetProgress(1f);
		}
		else if (Main.isXtreme == BattleXtreme.BOX)
		{
			// Overwrites any value computed above for daily battles; SetBoxScore(0) then shows "10
			// / 10" with a full slider when npcLv is 10.
			this.totalScore = LevelManagerBattle.waveData.npcLv;
			this.daily_Score.SetActive(true);
			this.starProgress.gameObject.SetActive(false);
			this.labelTarget.gameObject.SetActive(true);
			this.labelTarget.text = StormLocalization.Get("box_level_target_des");
			this.ClearScore();
			this.SetBoxScore(0);
		}
		else
		{
			switch (Main.gameMode)
			{
			case EBattleGameMode.DAILY_SILVER:
				this.daily_Score.SetActive(true);
				this.starProgress.gameObject.SetActive(false);
				this.labelTarget.gameObject.SetActive(true);
				this.labelTarget.text = StormLocalization.Get(DailyInstanceDataCenter.curInstance.targetDes);
				this.ClearScore();
				this.SetScore(0);
				break;
			case EBattleGameMode.DAILY_EXP:
				this.daily_Score.SetActive(true);
				this.labelTarget.gameObject.SetActive(true);
				this.labelTarget.text = StormLocalization.Get(DailyInstanceDataCenter.curInstance.targetDes);
				this.starProgress.gameObject.SetActive(false);
				this.ClearScore();
				this.SetScore(0);
				break;
			case EBattleGameMode.DAILY_NPC:
			{
				this.daily_Score.SetActive(true);
				this.starProgress.gameObject.SetActive(false);
				this.labelTarget.gameObject.SetActive(true);
				this.labelTarget.text = StormLocalization.Get(DailyInstanceDataCenter.curInstance.targetDes);
				this.SetNpcHp(1f);
				break;
			}
			case EBattleGameMode.DAILY_BOSS:
				this.daily_Score.SetActive(true);
				this.labelTarget.gameObject.SetActive(false);
				this.starProgress.gameObject.SetActive(false);
				break;
			// Non-daily modes hide the score widgets and disable the component.
			default:
				this.daily_Score.SetActive(false);
				this.labelTarget.gameObject.SetActive(false);
				this.starProgress.gameObject.SetActive(false);
				base.enabled = false;
				break;
			}
		}
		this.goLimitTime.SetActive(false);
	}

	public void InitBossInfo(int maxHp, int blood, string name, int iconId, bool showParticle)
	{
		this.bossInfo.gameObject.SetActive(true);
		this.bossInfo.InitBossHp(maxHp, blood, name, iconId);
		if (showParticle)
		{
			this.effectBoss.Play(2f, null);
		}
	}

	public void HideBossInfo()
	{
		this.bossInfo.ReadyToHide();
	}

	public void SetBossHp(ActorInfo info)
	{
		this.bossInfo.SetBossHp(info);
		if (Main.battleType == BattleType.DAILY_BATTLE && Main.gameMode == EBattleGameMode.DAILY_BOSS)
		{
			// Score is the damage dealt in ten-thousandths, so a boss at 2500 of 10000 gives 7500.
			int value = 10000 - info.hpPer10000;
			this.SetScore(value);
		}
	}

	public void ClearScore()
	{
		this.scoreFlyBallManager.Clear();
	}

	public void ShowScoreBall(Vector3 posFrom, int value)
	{
		if (!this.inited)
		{
			this.inited = true;
			this.scoreFlyBallManager.Init(new FlyBallCtrl.FlyBallHit(this.OnFlyBallHit), this.daily_labelScore);
		}
		this.scoreFlyBallManager.ShowFlyBall(posFrom, value);
	}

	public void OnFlyBallHit(object ctrl)
	{
		// The hit payload is either the fly-ball controller, whose storeValue carries the count,
		// or a plain int.
		if (ctrl is FlyBallCtrl)
		{
			this.SetScore((ctrl as FlyBallCtrl).storeValue);
		}
		else if (ctrl is int)
		{
			this.SetScore((int)ctrl);
		}
	}

	public void ShowBoxScoreBall(Vector3 posFrom, int value)
	{
		if (!this.inited)
		{
			this.inited = true;
			this.scoreFlyBallManager.Init(new FlyBallCtrl.FlyBallHit(this.OnBoxFlyBallHit), this.daily_labelScore);
		}
		this.scoreFlyBallManager.ShowFlyBall(posFrom, value);
	}

	public void OnBoxFlyBallHit(object ctrl)
	{
		if (ctrl is FlyBallCtrl)
		{
			this.SetBoxScore((ctrl as FlyBallCtrl).storeValue);
		}
		else if (ctrl is int)
		{
			this.SetBoxScore((int)ctrl);
		}
	}

	public void SetBoxScore(int value)
	{
		// Shows what is left: with totalScore 10 and value 3 the label reads "7 / 10" and the
		// slider sits at 0.7.
		this.daily_labelScore.text = string.Format("{0} / {1}", this.totalScore - value, this.totalScore);
		this.daily_sliderScore.SetPercent((float)(this.totalScore - value) / this.totalScore);
	}

	public void SetScore(int value)
	{
		// The left label shows the value converted through CalculateScore, while the right label
		// and slider show the monsters remaining: totalMonster 40 and value 10 give "30 / 40" and
		// 0.75.
		int score = this.CalculateScore(value);
		this.daily_labelScore_left.text = score.ToString();
		this.daily_labelScore.text = string.Format("{0} / {1}", this.totalMonster - value, this.totalMonster);
		this.daily_sliderScore.SetPercent((float)(this.totalMonster - value) / this.totalMonster);
	}

	public int CalculateScore(int value)
	{
		// Integer division runs before the multiplication, so partial reward steps are dropped:
		// value 25, rewardValues 10 and itemNum 3 give 25 / 10 = 2, then 6.
		return value / this.rewardTemp.rewardValues * this.rewardTemp.itemNum;
	}

	public void SetEnemykilled(Vector3 enemyPos, int enemyKilled)
	{
		// Only the silver and experience modes react to kills; the popup shows itemNum for the
		// kill, and the fly ball carries enemyKilled to the hit callback.
		if (Main.gameMode == EBattleGameMode.DAILY_SILVER || Main.gameMode == EBattleGameMode.DAILY_EXP)
		{
			if (BattleTipsMgr.instance != null)
			{
				BattleTipsMgr.instance.ShowScore(enemyPos, this.rewardTemp.itemNum);
			}
			this.ShowScoreBall(enemyPos, enemyKilled);
		}
	}

	public void SetNpcHp(float hpPer1)
	{
		if (Main.gameMode != EBattleGameMode.DAILY_NPC)
		{
			return;
		}
		this.daily_sliderScore.SetPercent(hpPer1);
		// The "p0" format shows the fraction as a whole percentage, so 0.5 appears as 50 with the
		// culture's percent sign.
		this.daily_labelScore.text = hpPer1.ToString("p0");
		// For reward type 3 the left label is the hp in ten-thousandths divided by rewardValues
		// and rounded up, so 0.5 with rewardValues 100 gives 50.
		if (this.rewardTemp != null && this.rewardTemp.rewardType == 3u)
		{
			this.daily_labelScore_left.text = Mathf.Ceil(hpPer1 * 10000f / this.rewardTemp.rewardValues).ToString();
		}
	}

	public void ShowCountDownTime(float time, float timeLimit)
	{
		// Truncates to whole seconds and clamps at zero once time passes the limit.
		int remainSeconds = (int)(timeLimit - time);
		if (remainSeconds < 0)
		{
			remainSeconds = 0;
		}
		this.goLimitTime.SetActive(true);
		if (Main.isXtreme == BattleXtreme.ELITE)
		{
			// The star bar uses the unclamped fraction of the limit still remaining.
			this.starProgress.SetProgress((timeLimit - time) / timeLimit);
		}
		int minutes = remainSeconds / 60;
		int seconds = remainSeconds % 60;
		// Minutes are not wrapped into hours and seconds are zero-padded: timeLimit 90 and time
		// 15.7 leave 74 seconds, shown as 1:14.
		this.labelTime.text = string.Format("{0}:{1:00}", minutes, seconds);
	}
}
