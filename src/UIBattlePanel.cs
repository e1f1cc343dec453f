/*
 * Controls the battle screen across its two phases. ShowPostPanel sets up hero placement on
 * towers. StartFight, reached from the fight button or a successful challenge, switches to the
 * fight layout, seeds the mana slider and countdown, and asks LevelManagerBattle to start
 * preparing. Placing and selling heroes go through LevelTowerHero and then refresh the hero grid
 * and title labels. The skill bar and hero list share one screen slot, and requests to show either
 * are often queued in the showSkill and showHero flags and carried out in the next Update.
 */
using System;
using System.Collections;
using UnityEngine;

public class UIBattlePanel : UIPanelCtrlBase
{
	public UIBattleHeroList heroList;

	public UIBattlePostedPanel postPanel;

	public GameObject clubFbPausePanel;

	public DelayInactive blackCover;

	public UIParticleEffect effectStart;

	public GameObject curBociGo;

	public GameObject pauseGameGo;

	public GameObject gameSpeedGo;

	public UILabel labelGameSpeed;

	public UIBattleLevelPanel levelPanel;

	public BattleOperation battleOperation;

	public GameObject skillBarGo;

	/// <summary>
	/// Slots are indexed by the skill index passed to ChangeHeroSkillUI, and indexes at or beyond
	/// the length are ignored.
	/// </summary>
	public BattleUISkillCtrl[] skillTable;

	public UISprite skillsBg;

	public UILabel skillTip;

	public EnergySliderCtrl energyCtrl;

	/// <summary>
	/// Called when the skill bar tween ends, and called at once by ShowSkillBar(true) when the bar
	/// is already active.
	/// </summary>
	public VoidDelegate skillBarTweenFinishedNotify;

	public GameObject cancleSkillObj;

	public UIBattleDynamicPanel dynamicPanel;

	/// <summary>
	/// When false, ShowSkillList leaves the bar inactive and ShowEnergyBall drops mana balls.
	/// </summary>
	private bool isSkillBarVisible = true;

	/// <summary>
	/// Set while the slide-in tween runs so ShowSkillList doesn't start a second one; only
	/// OnSkillBarAnimFinished clears it.
	/// </summary>
	private bool isSkillBarPlayAnim;

	public static UIBattlePanel instance;

	private const int HERO_SHOUSHA_LIMIT = 4;

	public int insufficientPostedHeroTipTimes;

	/// <summary>
	/// showSkill and showHero are one-shot requests: the next Update resets each set flag and calls
	/// ShowSkillList or ShowHeroList.
	/// </summary>
	private bool showSkill;

	private bool showHero;

	private void Awake()
	{
		UIBattlePanel.instance = this;
	}

	private void OnDestroy()
	{
		UIBattlePanel.instance = null;
	}

	protected override void _OnOpen(params object[] obj)
	{
		this.dynamicPanel.Init();
	}

	protected override void _OnPause()
	{
		// Stops any tween keyed to this panel's instance id, such as the skill bar slide, before
		// pausing.
		UIAnimCenter.StopAnim(base.GetInstanceID());
		base._OnPause();
	}

	public void ShowPostPanel()
	{
		// Resets the operation menu, level widgets and skill controls, and hides every fight-only
		// object before the placement panel is opened last.
		this.battleOperation.Init();
		this.levelPanel.InitBattle();
		BattleUISkillCtrl.Reset();
		this.skillBarGo.SetActive(false);
		this.clubFbPausePanel.SetActive(false);
		this.curBociGo.SetActive(false);
		this.gameSpeedGo.SetActive(false);
		this.pauseGameGo.SetActive(false);
		this.curBociGo.SetActive(false);
		this.energyCtrl.Clear();
		// For wave 100001 the hero list and gold display stay hidden and heroList.Init is not
		// called.
		if (Main.waveID == 100001)
		{
			this.heroList.gameObject.SetActive(false);
			this.levelPanel.battleInfo.goldTransObj.gameObject.SetActive(false);
		}
		else
		{
			this.levelPanel.battleInfo.goldTransObj.gameObject.SetActive(true);
			this.heroList.gameObject.SetActive(true);
			this.heroList.Init();
		}
		this.postPanel.Init();
		this.postPanel.gameObject.SetActive(true);
	}

	public void ShowFightPanel(int totalLife, int maxTime)
	{
		this.postPanel.gameObject.SetActive(false);
		// While the beginners guide is unfinished on the listed waves, the wave counter, speed and
		// pause buttons stay hidden; otherwise speed and pause follow the role's function flags.
		if (!BeginnersGuideLogic.IsBeginnersGuideFinished() && (Main.waveID == 100001 || Main.waveID == 10101 || Main.waveID == 10102 || Main.waveID == 10103))
		{
			this.curBociGo.SetActive(false);
			this.gameSpeedGo.SetActive(false);
			this.pauseGameGo.SetActive(false);
		}
		else
		{
			this.gameSpeedGo.SetActive(RoleDataCenter.IsFunctionShowed((int)EmFunctionID.SpeedDouble));
			this.pauseGameGo.SetActive(RoleDataCenter.IsFunctionShowed((int)EmFunctionID.BattlingPause));
			this.curBociGo.SetActive(true);
		}
		this.skillBarGo.SetActive(false);
		if (this.skillTip != null)
		{
			// Hands the tip label to BattleUISkillCtrl through its static field before the skill
			// slots are cleared.
			BattleUISkillCtrl.labelTip = this.skillTip;
			this.skillTip.gameObject.SetActive(false);
		}
		this.ClearAllSkill();
		// Speed is reset to x1 so that the label text, which OnGameSpeed reads as its state,
		// matches Main's speed.
		this.labelGameSpeed.text = "x1";
		Main.SetGameSpeed(1f);
		this.clubFbPausePanel.SetActive(false);
		this.levelPanel.InitLevelInfo();
	}

	public void ShowCountDownTime(float time, float timeLimit)
	{
		if (this.levelPanel == null)
		{
			return;
		}
		this.levelPanel.ShowCountDownTime(time, timeLimit);
	}

	public void ShowEnergyBall(Vector3 posFrom, int mana)
	{
		if (this.isSkillBarVisible)
		{
			this.energyCtrl.ShowManaBall(posFrom, mana);
		}
	}

	public void ChangeSkillSlider(int maxMana, int curMana)
	{
		this.energyCtrl.SetSlider(maxMana, curMana);
	}

	public void ClearAllSkill()
	{
		for (int i = 0; i < this.skillTable.Length; i++)
		{
			this.skillTable[i].InitSkillCtrl(null);
		}
	}

	public void FlashAllSkill()
	{
		for (int i = 0; i < this.skillTable.Length; i++)
		{
			this.skillTable[i].ShowEffectCD();
		}
	}

	public void ChangeHeroSkillUI(int skillIndex, SkillAIHero heroSkill)
	{
		if (skillIndex < this.skillTable.Length)
		{
			// A null skill clears the slot but leaves its active state unchanged.
			if (heroSkill != null)
			{
				this.skillTable[skillIndex].gameObject.SetActive(true);
				this.skillTable[skillIndex].InitSkillCtrl(heroSkill);
			}
			else
			{
				this.skillTable[skillIndex].InitSkillCtrl(null);
			}
		}
	}

	public void StartBattleEffect()
	{
		this.ShowBlackCover(true, 0f);
		// The black cover stays up until the effect's callback, StartBattleEffectOver, removes it
		// and shows the skill list.
		this.effectStart.Play(1.2666667f, new CommonDefine.voidfunc(this.StartBattleEffectOver));
	}

	public IEnumerator DelayStartBattleEffect(float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		this.StartBattleEffect();
		yield break;
	}

	public void StartBattleEffectOver()
	{
		this.ShowBlackCover(false, 0f);
		this.ShowSkillList();
	}

	public void ShowBlackCover(bool show, float dur = 0f)
	{
		this.blackCover.lifetime = dur;
		this.blackCover.gameObject.SetActive(show);
	}

	public void OnGameSpeed()
	{
		// The label text holds the speed state: x1 goes to x2 only if SpeedDouble is open (with a
		// tip otherwise), x2 goes to x3 if SpeedThree is open or else back to x1, and any other
		// text returns to x1.
		if (this.labelGameSpeed.text == "x1")
		{
			if (RoleDataCenter.IsFunctionOpenedAndShowTips(EmFunctionID.SpeedDouble, false))
			{
				this.labelGameSpeed.text = "x2";
				Main.SetGameSpeed(2f);
			}
		}
		else if (this.labelGameSpeed.text == "x2")
		{
			if (RoleDataCenter.IsFunctionOpened(EmFunctionID.SpeedThree))
			{
				this.labelGameSpeed.text = "x3";
				Main.SetGameSpeed(3f);
			}
			else
			{
				this.labelGameSpeed.text = "x1";
				Main.SetGameSpeed(1f);
			}
		}
		else
		{
			this.labelGameSpeed.text = "x1";
			Main.SetGameSpeed(1f);
		}
	}

	public void OnPauseGame()
	{
		if (!RoleDataCenter.IsFunctionOpenedAndShowTips(EmFunctionID.BattlingPause, false))
		{
			return;
		}
		// Club PvE battles use the inline pause panel, which OnContinueGame hides again; other
		// battles open the separate pause panel. Both paths then pause Main.
		if (Main.IsInClubPveBattle())
		{
			this.clubFbPausePanel.SetActive(true);
		}
		else
		{
			UIPanelManagerLocal.instance.OpenPanel("Battle/UIBattlePausePanel", new object[0]);
		}
		Main.Pause();
	}

	public void OnContinueGame()
	{
		Main.Resume();
		this.clubFbPausePanel.SetActive(false);
	}

	public void OnRestartGame()
	{
		Main.Resume();
		LevelManagerBattle.instance.Restart();
	}

	public void OnBackMainCity()
	{
		Main.Resume();
		EffectPoolManager.StopAllEffect();
		LevelManagerBattle.instance.StopLevel();
		Main.StartCityScene();
	}

	public void OnSkillBarAnimFinished()
	{
		if (this.skillBarTweenFinishedNotify != null)
		{
			this.skillBarTweenFinishedNotify();
		}
		this.isSkillBarPlayAnim = false;
		// Flashes every skill slot's cooldown effect once the bar has arrived.
		this.FlashAllSkill();
	}

	public void ShowSelectTower(bool isFighting)
	{
		if (Main.waveID == 100001)
		{
			return;
		}
		// With a hero on the selected tower, the operation menu opens, plus the hero title during
		// placement; an empty tower queues the hero list for the next Update.
		if (TowerCtrl.selectedTower != null && TowerCtrl.selectedTower.myHero != null)
		{
			BattleOperation.Show(base.gameObject);
			if (!isFighting)
			{
				this.postPanel.ShowHeroTitle(TowerCtrl.selectedTower.myHero);
			}
		}
		else
		{
			this.showHero = true;
			this.showSkill = false;
		}
	}

	public void HideSelectTower(bool isFighting)
	{
		if (BattleOperation.instance != null)
		{
			BattleOperation.instance.Hide();
		}
		// Deselecting during a fight queues the skill bar to come back, while during placement the
		// hero list is hidden instead.
		if (isFighting)
		{
			this.showSkill = true;
			this.showHero = false;
		}
		else
		{
			this.heroList.HideHeroList();
		}
	}

	public void ShowSkillBar(bool bShow)
	{
		this.isSkillBarVisible = bShow;
		if (bShow)
		{
			// An already active bar starts no tween, so the finish notification is fired here
			// directly.
			if (this.skillBarGo.activeInHierarchy)
			{
				if (this.skillBarTweenFinishedNotify != null)
				{
					this.skillBarTweenFinishedNotify();
				}
			}
			else
			{
				this.ShowSkillList();
			}
		}
		else
		{
			this.skillBarGo.SetActive(false);
		}
	}

	public void ShowSkillList()
	{
		// An active bar is already shown, so returning avoids restarting the slide.
		if (this.skillBarGo.activeInHierarchy)
		{
			return;
		}
		this.heroList.HideHeroList();
		if (!this.isSkillBarPlayAnim)
		{
			this.isSkillBarPlayAnim = true;
			// Slides from 140 units below to the current local position over 0.4 seconds with
			// ease-out, so the bar must be at its resting place when this runs.
			Vector3 beginValue = this.skillBarGo.transform.localPosition + Vector3.down * 140f;
			Vector3 localPosition = this.skillBarGo.transform.localPosition;
			UIAnimCenter.StartAnim(base.GetInstanceID(), this.skillBarGo.transform, beginValue, localPosition, CurveMethod.Pos_EaseOut, 0.4f, new VoidDelegate(this.OnSkillBarAnimFinished), false);
		}
		// The tween is started even if the bar stays inactive here, and isSkillBarPlayAnim is
		// cleared only when the tween finishes.
		if (this.isSkillBarVisible)
		{
			this.skillBarGo.SetActive(true);
		}
	}

	public void OnHeroSellClick()
	{
		// Refreshes the level-up button before the hero leaves the tower, and sellHeroNum counts
		// only successful HeroOut calls.
		this.battleOperation.OnHeroSellRefreshLvBtn(TowerCtrl.selectedTower.towerID);
		if (LevelManagerBattle.IsFighting())
		{
			if (LevelTowerHero.HeroOut(TowerCtrl.selectedTower))
			{
				this.RefreshHeroGrid();
				WaveRecord.instance.sellHeroNum += 1;
			}
		}
		else
		{
			// Taken before HeroOut so that HideHeroTitle receives the same hero after it leaves
			// the tower.
			HeroAI myHero = TowerCtrl.selectedTower.myHero;
			if (LevelTowerHero.HeroOut(TowerCtrl.selectedTower))
			{
				this.postPanel.HideHeroTitle(myHero);
				this.RefreshHeroGrid();
				WaveRecord.instance.sellHeroNum += 1;
			}
		}
	}

	public void OnItemClick(TowerHeroData data)
	{
		// Checks run in order: the limit of 4 heroes of this kind (when the tower is empty or
		// holds the local player's hero), then build resources, then a guide step on wave 10102,
		// then an occupied tower. Each failure shows a tip or returns.
		if (LevelTowerHero.heroCountOnTowerShouSha >= 4 && data.isShouSha && (TowerCtrl.selectedTower.myHero == null || TowerCtrl.selectedTower.myHero.playerKey == RoleDataCenter.roleInfoData.roleInfoBean.roleKey))
		{
			UIPopTipsManager.PopText(StormLocalization.Get("hero_shousha_limit"), true, "ffffff");
		}
		else if (LevelManagerBattle.heroRes < data.heroTemp.buildRes)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("hero_no_enough_resource"), true, "ffffff");
		}
		else
		{
			if (Main.waveID == 10102)
			{
				BeginnersGuideTemplateVO curGuideTemplate = BeginnersGuideLogic.GetCurGuideTemplate();
				// Guide group 360, steps 1 and 2, blocks placement without any tip.
				if (curGuideTemplate != null && curGuideTemplate.groupID == 360u && curGuideTemplate.stepID >= 1 && curGuideTemplate.stepID < 3)
				{
					return;
				}
			}
			HeroAI myHero = TowerCtrl.selectedTower.myHero;
			if (myHero != null)
			{
				UIPopTipsManager.PopText(StormLocalization.Get("hero_already_in"), true, "ffffff");
			}
			else
			{
				HeroAI heroAI = LevelTowerHero.HeroIn(TowerCtrl.selectedTower, data);
				if (heroAI != null)
				{
					if (heroAI.CanLevelUp())
					{
						this.battleOperation.OnHeroSendRefreshLvBtn(TowerCtrl.selectedTower.towerID);
					}
					// After placing, the tower is deselected; during a fight the skill bar is
					// queued and the hero list request is cleared.
					TowerCtrl.selectedTower.SelectTower(false, true);
					if (LevelManagerBattle.IsFighting())
					{
						this.showSkill = true;
					}
					this.showHero = false;
					this.postPanel.ShowHeroTitle(heroAI);
					this.RefreshHeroGrid();
				}
			}
		}
	}

	public void onFightBtnClick()
	{
		int heroCountOnTower = LevelTowerHero.heroCountOnTower;
		// The fight needs at least one hero on a tower; otherwise a notice is shown and nothing is
		// sent.
		if (heroCountOnTower == 0)
		{
			MUtils.ShowNotice(StormLocalization.Get("NoneHeroONTower"), null, string.Empty, string.Empty, string.Empty, string.Empty);
		}
		else
		{
			// Hero positions are sent to the server before the fight starts locally.
			LevelTowerHero.SendHeroXyToServer();
			this.StartFight();
		}
	}

	public void ChallengeSuccees(params object[] obj)
	{
		// Type defaults to 1 when no argument is passed, and any other type is logged and ignored.
		int type = 1;
		if (obj.Length > 0)
		{
			type = (int)obj[0];
		}
		if (type != 1)
		{
			Debug.LogError("ChallengeSuccees Wrong Type=" + type);
			return;
		}
		this.StartFight();
	}

	public void StartFight()
	{
		if (!BeginnersGuideLogic.IsBeginnersGuideFinished() && (Main.waveID == 100001 || Main.waveID == 10101 || Main.waveID == 10102))
		{
			base.gameObject.SetActive(true);
		}
		// The fight layout, the mana slider (cap and start mana) and the countdown are set only
		// when wave data and the level manager exist, and the countdown appears only for a
		// positive limit.
		if (LevelManagerBattle.waveData != null && LevelManagerBattle.instance != null)
		{
			this.ShowFightPanel(LevelManagerBattle.waveData.endHP, LevelManagerBattle.instance.waveSpawn.totalSpawnTime);
			this.ChangeSkillSlider(LevelManagerBattle.waveData.manaCap, LevelManagerBattle.waveData.startMana);
			if (LevelManagerBattle.instance.limitTime > 0f)
			{
				this.ShowCountDownTime(0f, LevelManagerBattle.instance.limitTime);
			}
		}
		this.showSkill = true;
		this.showHero = false;
		LevelManagerBattle.instance.StartPrepare();
	}

	public void SetCancleSkillObjVisable(bool visable, HeroAI heroAi)
	{
		// A hero without a first skill leaves the cancel button and tip untouched.
		if (heroAi.skillAI.skill1 == null)
		{
			return;
		}
		this.cancleSkillObj.SetActive(visable);
		if (this.skillTip != null && visable && heroAi != null)
		{
			// The tip text is ID_SkillTip formatted with the colored hero name and the skill's own
			// tip.
			string arg = MUtils.GetHeroQualityColor(0) + StormLocalization.Get(heroAi.heroTemp.nameType);
			string arg2 = heroAi.skillAI.skill1.SkillTip();
			this.skillTip.text = string.Format(StormLocalization.Get("ID_SkillTip"), arg, arg2);
		}
		if (this.skillTip != null)
		{
			this.skillTip.gameObject.SetActive(visable);
		}
	}

	public void RefreshHeroGrid()
	{
		if (this.heroList != null)
		{
			this.heroList.RefreshHeroGrid();
		}
	}

	private void Update()
	{
		if (this.showSkill)
		{
			this.showSkill = false;
			this.ShowSkillList();
		}
		if (this.showHero)
		{
			this.showHero = false;
			this.ShowHeroList();
		}
	}

	public void ShowHeroList()
	{
		// The hero list and skill bar share one slot, so the bar is hidden first.
		if (this.skillBarGo.activeInHierarchy)
		{
			this.skillBarGo.SetActive(false);
		}
		this.heroList.ShowHeroList();
	}
}
