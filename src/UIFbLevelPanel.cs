/*
 * Drives the campaign level-selection screen across normal, elite and nightmare difficulties,
 * holding the selected wave, level and chapter in static fields that other panels and the
 * per-difficulty handlers read. Opening resolves which wave to show, and so the difficulty,
 * handler and highest reachable chapter, from the caller's arguments and the role's progress. It
 * then subscribes to several data feeds and asynchronously loads a 3D chapter ball and a level
 * list. The feed callbacks and chapter buttons redraw through the current difficulty handler, and
 * closing unsubscribes the same callbacks and destroys the loaded objects.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 关卡选择面板
/// </summary>
public class UIFbLevelPanel : UIPanelCtrlBase
{
	public const int DIFFICULTY_NORMAL = 1;
	public const int DIFFICULTY_ELITE = 2;
	public const int DIFFICULTY_NIGHTMARE = 3;

	/// <summary>
	/// Wave IDs encode their chapter and level: _OnOpen derives level as wave/100 and chapter as
	/// wave/10000, so wave 30205 gives level 302 and chapter 3.
	/// </summary>
	public static int curChapterID = 0;
	public static int curLevelID;
	public static int curShowArrowWaveID;
	public static int curWaveID;
	
	public static int maxChapterID; //普通副本最大章节,根据已通关的最大章节计算

	/// <summary>
	/// Reset to false by OpenWaveDetailPanel.
	/// </summary>
	private static bool showLevelDetailPanelOnOpen;

	
	/// <summary>
	/// The map accessors below index slots 0 to 2 as a ring, but _OnOpen creates only slot 0 when
	/// it is empty.
	/// </summary>
	public FbLevelMap[] levelMaps = new FbLevelMap[1];

	public UIParticleEffect effectArrow;
	public UILabel lblName;
	public UILabel lblBattleNumber;
	public UIButton btnNextUnit;
	public UIButton btnPreUnit;

	public GameObject awardGameObject;
	public UILabel lableStarNumber;
	public UISlider sliderAwardOne;
	public UISlider sliderAwardTwo;
	public UISlider sliderAwardThree;
	public FbStarAwardBox[] awardBoxItems;

	public GameObject totalFightTimesObj;
	public UILabel labelTotalFightTimes;
	public UIButton btnBuyFightTimes;

	public GameObject emHelpBtnObj;
	public FbLevelMapCameraControl cameraControl;
	public FbLevelSwithDifficultyCtrl switchDifficultyCtrl;

	public GameObject btnNightmareAllGet;
	public GameObject btnNightmareSendHero;

	public UIParticleEffectList mapEffectList;
	public TweenPosition rewardTween;

	// 用于扫荡时，指定一个波次，引导特效可以站在该波次上
	public int scanWaveID;

	/// <summary>
	/// The three handlers are created once per panel and re-initialised with this panel on every
	/// open; curDifficultyHandler always points at one of them.
	/// </summary>
	private FbLevelDifficultyNormalHandle normalPage = new FbLevelDifficultyNormalHandle();
	private FbLevelDifficultyEliteHandle elitePage = new FbLevelDifficultyEliteHandle();
	private FbLevelDifficultyNightmareHandle nightmarePage = new FbLevelDifficultyNightmareHandle();

	/// <summary>
	/// Static, so the last difficulty survives between openings, and the static isNormal, isElite
	/// and isNightmare flags can be read without an instance.
	/// </summary>
	private static EmFbDifficulty curDifficulty;
	public static bool isNormal { get { return curDifficulty == EmFbDifficulty.Normal; } }
	public static bool isElite { get { return curDifficulty == EmFbDifficulty.Elite; } }
	public static bool isNightmare { get { return curDifficulty == EmFbDifficulty.Nightmare; } }

	[HideInInspector]
	public FbLevelDifficulyBaseHandler curDifficultyHandler;
	private GC_Sys_Reward_Msg rewardMsg;
	private int _curLevelMapIndex = 0;
	private BattleLevelInfoVO levelInfoData;
	public BattleChapterTemplateVO chapterInfoData;
	/// <summary>
	/// The setter wraps instead of rejecting: 3 becomes 0 and -1 becomes 2. It also publishes the
	/// chosen map as FbLevelMap.instance.
	/// </summary>
	public int curLevelMapIndex
	{
		get
		{
			return _curLevelMapIndex;
		}
		set
		{
			if (value > 2)
			{
				_curLevelMapIndex = 0;
			}
			else if (value < 0)
			{
				_curLevelMapIndex = 2;
			}
			else
			{
				_curLevelMapIndex = value;
			}
			FbLevelMap.instance = curLevelMap;
		}
	}
	public FbLevelMap curLevelMap
	{
		get { return levelMaps[curLevelMapIndex]; }
	}
	/// <summary>
	/// Neighbour on the left in the three-slot ring; slot 0 wraps to slot 2.
	/// </summary>
	public FbLevelMap leftLevelMap
	{
		get
		{
			if (curLevelMapIndex == 0)
			{
				return levelMaps[2];
			}
			return levelMaps[curLevelMapIndex - 1];
		}
	}
	/// <summary>
	/// Neighbour on the right in the three-slot ring; slot 2 wraps to slot 0.
	/// </summary>
	public FbLevelMap rightLevelMap
	{
		get
		{
			if (curLevelMapIndex == 2)
			{
				return levelMaps[0];
			}
			return levelMaps[curLevelMapIndex + 1];
		}
	}

	public static UIFbLevelPanel instance;

	public override void ClearLogicRef()
	{
		base.ClearLogicRef();
		instance = null;
	}

	private int showMaxWaveID;

	//---------------------------------- 重载 ----------------------------------
	//打开面板

	private bool getHangUpData = false;
	protected override void _OnOpen(params object[] obj)
	{
		// -1 marks that no wave has been chosen yet for this opening.
		curWaveID = -1;
		// 初始化困难模式页面
		normalPage.Init(this);
		elitePage.Init(this);
		nightmarePage.Init(this);

		ShowMoneyBySelf();

		FbLevelLoadResources.Init(this.transform);
		instance = this;
		if (levelMaps[0] == null)
		{
			levelMaps[0] = FbLevelLoadResources.LoadLevelMap();
			levelMaps[0].name += " " + 0;
		}

		// obj[0] is the wave to open on and optional obj[1] the wave the guide arrow points at;
		// with no arguments the panel opens on the role's furthest normal wave.
		if (obj != null && obj.Length > 0)
		{
			curWaveID = (int)obj[0];
			if (obj.Length > 1)
			{
				// 主动请求打开的面板，同时指定显示某个波次
				curShowArrowWaveID = (int)obj[1];
			}
			BattleNormalSetVO template = BattleNormalSetVODataCenter.GetTemplateVO(curWaveID, true);
			// An unknown wave falls back to a fixed wave ID, and both the wave and the arrow are
			// reset to it before the template is fetched again.
			if (template == null)
			{
				curWaveID = curShowArrowWaveID = 10101;
				template = BattleNormalSetVODataCenter.GetTemplateVO(curWaveID, true);
			}
			if (EnumCollection.IsElite(template))
			{
				curDifficulty = EmFbDifficulty.Elite;
				curDifficultyHandler = elitePage;
				// For elite, both requested waves are clamped to the furthest elite wave, so the
				// panel never opens beyond elite progress.
				maxChapterID = RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence / 10000;

				if (curWaveID > RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence)
				{
					curWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence;
				}
				if (curShowArrowWaveID > RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence)
				{
					curShowArrowWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence;
				}
			}
			else if (EnumCollection.IsNightmare(template))
			{
				curDifficulty = EmFbDifficulty.Nightmare;
				curDifficultyHandler = nightmarePage;
				maxChapterID = RoleDataCenter.roleInfoData.roleWarBean.maxHardWave / 10000;

				if (curWaveID > RoleDataCenter.roleInfoData.roleWarBean.maxHardWave)
				{
					curWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxHardWave;
				}
				if (curShowArrowWaveID > RoleDataCenter.roleInfoData.roleWarBean.maxHardWave)
				{
					curShowArrowWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxHardWave;
				}
			}
			else if (EnumCollection.IsBox(template))
			{ 
				curDifficulty = EmFbDifficulty.Normal;
				curDifficultyHandler = normalPage;
				maxChapterID = RoleDataCenter.roleInfoData.roleWarBean.maxWave / 10000;
				
				curLevelID = template.levelID;
				// For a box wave, the level's waves are scanned from last to first for the latest
				// one below maxWave that passes IsNormalWithout. If none qualifies, curWaveID
				// keeps the requested box wave, and the arrow follows whichever wave is chosen.
				List<int> waveIDs = StaticDataCenter.GetBattleNormalsInLevel(curLevelID);
				if (waveIDs.Count > 0)
				{
					for (int idx = waveIDs.Count - 1; idx > -1; idx--)
					{
						if (waveIDs[idx] < RoleDataCenter.roleInfoData.roleWarBean.maxWave)
						{
							BattleNormalSetVO tmpTemplate = BattleNormalSetVODataCenter.GetTemplateVO(waveIDs[idx], true);
							if (tmpTemplate != null && EnumCollection.IsNormalWithout(tmpTemplate))
							{
								curWaveID = waveIDs[idx];
								break;
							}
						}
					}
				}
				curShowArrowWaveID = curWaveID;
			}
			else
			{
				curDifficulty = EmFbDifficulty.Normal;
				curDifficultyHandler = normalPage;
				// A normal wave is clamped to maxWave. Unlike elite and nightmare, the chapter
				// limit comes from GetMaxNormalChapterID, which may count one chapter past the
				// furthest wave.
				maxChapterID = GetMaxNormalChapterID();
				if (curWaveID > RoleDataCenter.roleInfoData.roleWarBean.maxWave)
				{
					curWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxWave;
				}
				if (curShowArrowWaveID > RoleDataCenter.roleInfoData.roleWarBean.maxWave)
				{
					curShowArrowWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxWave;
				}
			}
		}
		else
		{
			curWaveID = curShowArrowWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxWave;
			curDifficulty = EmFbDifficulty.Normal;
			curDifficultyHandler = normalPage;
			maxChapterID = GetMaxNormalChapterID();
		}

		// With true, this only hides the arrow, award boxes and fight-times display, leaving the
		// maxChapterID and arrow wave just computed in place.
		BeforeChangeMap(true);

		// Level and chapter are derived only after the wave has been resolved and clamped above.
		curLevelID = curWaveID / 100;
		curChapterID = curWaveID / 10000;
		
		switchDifficultyCtrl.Init(curDifficulty);

		ShowLeftRightMap();
		// The return value is discarded.
		BattleFieldDataCenter.IsExistLevelInfo(curLevelID);

		//请求
		DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, SetPlayerInfo, true);
		DynamicDataCenter.RequestData(EmDataType.BATTLE_FIELD_WAR_INFO, SetBattleFieldInfo, true);
		DynamicDataCenter.RequestData(EmDataType.HangUpRefresh, HangUpRefresh, true);
		DynamicDataCenter.RequestData(EmDataType.HangIdleReward, ShowIdleReward, true);
			
		RoleDataCenter.CheckIsShowBlackMarket();

		// Runs after curWaveID, curLevelID and the difficulty are settled, because the detail
		// panel is opened from those statics.
		OpenWaveDetailPanel();

		if (FbWaveDetailPanel.instance != null)
		{
			FbWaveDetailPanel.instance.UpdateChapterInfo();
		}

		// 打开3D球面章节选择面板
		if (_chapterBall == null && !_chapterBallLoading)
		{
			_chapterBallLoading = true;
			AssetBundleLoader.GetInstance().LoadAsset("UI_guaji_chapter_diqiu_01", InstanceBall, TemporaryAssetType.Null);
		}
		if (_levelList == null && !_levelListLoading)
		{
			_levelListLoading = true;
			AssetBundleLoader.GetInstance().LoadAsset("LevelList", InstanceList, TemporaryAssetType.Null);
		}
	}

	

	//关闭
	protected override void _OnClose()
	{
		// Under Unity's overloaded equality, the destroyed objects then compare equal to null, so
		// the next _OnOpen loads them again.
		if( _levelList != null ) Destroy(_levelList.gameObject);
		if(_chapterBallAll != null)Destroy(_chapterBallAll.gameObject);
		// The current map is read through curLevelMapIndex, so it is the map shown when the panel
		// closes.
		curLevelMap.OpenLevelEnd();
		instance = null;
		DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, SetPlayerInfo);
		DynamicDataCenter.RemoveCallBack(EmDataType.BATTLE_FIELD_WAR_INFO, SetBattleFieldInfo);
		DynamicDataCenter.RemoveCallBack(EmDataType.HangUpRefresh, HangUpRefresh);
		// HangIdleReward has its stored data dropped along with the callback, unlike the three
		// feeds above it.
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.HangIdleReward);

		UIMoneyPanel.HideMoney();

		// Cancels any Invoke calls still pending on this component.
		CancelInvoke();
	}

	private GameObject _chapterBallAll;
	private UI3DBall _chapterBall;
	private bool _chapterBallLoading = false;

	public UI3DScrollView _levelList;
	private bool _levelListLoading = false;
	
	/// <summary>
	/// Load callback for the chapter ball. It applies the visibility stored in ChapterBallVisable,
	/// because that property may have been set before the asset arrived.
	/// </summary>
	private void InstanceBall(string assetName)
	{
		if (AssetBundleLoader.assets.ContainsKey(assetName))
		{
			var loadedAsset = AssetBundleLoader.assets[assetName];
			var _assetInstance = GameObject.Instantiate(loadedAsset) as GameObject;
			_chapterBallAll = _assetInstance;
			_chapterBall = _assetInstance.GetComponentInChildren<UI3DBall>();
			_assetInstance.SetActive(ChapterBallVisable);
		}
		else
		{
			Debug.LogError(
				gameObject.name + " assets not ContainsKey " + assetName);
		}
		// Cleared on success and on failure, so a later open can retry a failed load.
		_chapterBallLoading = false;
	}
	/// <summary>
	/// Load callback for the level list. Like InstanceBall, it applies the visibility already
	/// stored in LevelListVisable.
	/// </summary>
	private void InstanceList(string assetName)
	{
		if (AssetBundleLoader.assets.ContainsKey(assetName))
		{
			var loadedAsset = AssetBundleLoader.assets[assetName];
			var _assetInstance = GameObject.Instantiate(loadedAsset) as GameObject;
			_levelList = _assetInstance.GetComponent<UI3DScrollView>();
			_assetInstance.SetActive(LevelListVisable);
		}
		else
		{
			Debug.LogError(
				gameObject.name + " assets not ContainsKey " + assetName);
		}
		_levelListLoading = false;
	}

	//恢复开启
	protected override void _OnResume()
	{
	}

	//暂停面板
	protected override void _OnPause()
	{
	}
	
	
	
	/// <summary>
	/// Releases what FbLevelLoadResources.Init set up in _OnOpen.
	/// </summary>
	private void OnDestroy()
	{
		FbLevelLoadResources.Clear();
	}


	/// <summary>
	/// Moves the shared arrow effect under the target's parent and places it 50 units above the
	/// target. A missing panel, effect or target makes this a no-op.
	/// </summary>
	public static void PlayArrowEffect(GameObject brotherObj)
	{
		if (instance != null && instance.effectArrow != null && brotherObj != null)
		{
			instance.effectArrow.SetLayerWidget(instance.lblName);
			instance.effectArrow.transform.parent = brotherObj.transform.parent;
			instance.effectArrow.transform.localPosition = new Vector3(brotherObj.transform.localPosition.x,
				brotherObj.transform.localPosition.y + 50, brotherObj.transform.localPosition.z);
			instance.effectArrow.gameObject.SetActive(true);
			instance.effectArrow.Play();
		}
	}
	/// <summary>
	/// Returns the arrow to the panel's own transform at its origin, so it does not stay attached
	/// to a map item.
	/// </summary>
	public static void HideArrowEffect()
	{
		if (instance != null && instance.effectArrow != null)
		{
			instance.effectArrow.transform.parent = instance.transform;
			instance.effectArrow.transform.localPosition = Vector3.zero;
			instance.effectArrow.gameObject.SetActive(false);
			instance.effectArrow.Stop(false);
		}
	}

	/// <summary>
	/// Resets transient visuals before a map redraw. Unless called from _OnOpen, it also recomputes
	/// maxChapterID and points the arrow at the furthest wave of the difficulty that is now
	/// current.
	/// </summary>
	public void BeforeChangeMap(bool isOpenPanel = false)
	{
		HideArrowEffect();
		ShowLevelAwardBoxItemEffect(false);
		ShowEliteAlreadyFightTimes(false);
		if (isOpenPanel)
		{
			return;
		}

		// Relies on curDifficulty already holding the new difficulty, which
		// OnSelectedDifficultyChanged sets before calling this.
		if (isElite)
		{
			maxChapterID = RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence / 10000;
			curShowArrowWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence;
		}
		else if (isNightmare)
		{
			maxChapterID = RoleDataCenter.roleInfoData.roleWarBean.maxHardWave / 10000;
			curShowArrowWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxHardWave;
		}
		else
		{
			maxChapterID = GetMaxNormalChapterID();
			curShowArrowWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxWave;
		}
	}

	public void ShowLeftRightMap()
	{
	}

	/// <summary>
	/// 获取当前最大普通章节
	/// </summary>
	private int GetMaxNormalChapterID()
	{
		int maxWaveID = RoleDataCenter.roleInfoData.roleWarBean.maxWave;
		BattleNormalSetVO template = BattleNormalSetVODataCenter.GetTemplateVO(maxWaveID, true);
		int maxChapterID = maxWaveID / 10000;
		if (template != null && template.nextWaveID > 0 && maxChapterID != template.nextWaveID / 10000)
		{
			return maxChapterID + 1;
		}
		return maxChapterID;
	}

	/// <summary>
	/// 设置关卡及其各种信息
	/// </summary>
	public void SetBattleFieldInfo(params object[] paras)
	{
		// Feed callbacks can arrive while the panel is not active; they are ignored then.
		if (!isUIActive)
		{
			return;
		}

		ClearData();
		// The normal path redraws by level ID, whereas OnSelectedDifficultyChanged passes the
		// chapter ID to the same SetMap.
		curDifficultyHandler.SetMap(curLevelMap, curLevelID);
		OnOpenAnimationFinished();
	}

	/// <summary>
	/// getHangUpData is set after the first call and is not cleared anywhere in this class, so only
	/// the first refresh per panel instance redraws.
	/// </summary>
	public void HangUpRefresh(params object[] paras)
	{
		if (!getHangUpData)
		{
			SetBattleFieldInfo();
			getHangUpData = true;
		}
	}

	/// <summary>
	/// 清空显示数据
	/// </summary>
	private void ClearData()
	{
		totalStarNum = 0;
	}

	private int totalStarNum;
	/// <summary>
	/// Elite and nightmare use the chapter's three gift thresholds, and normal uses the level's.
	/// Each slider fills the span between one threshold and the next. With thresholds 5, 10 and 15
	/// and 7 stars, the sliders read 1, 0.4 and 0. Above the third threshold no branch matches, and
	/// the slider values are left as they were.
	/// </summary>
	public void SetAwardBoxStarNumber(int starNum)
	{
		totalStarNum = starNum;

		// A threshold of 0 hides that box's slider.
		sliderAwardOne.gameObject.SetActive(isElite || isNightmare ? chapterInfoData.chapterGiftSet1 != 0 : levelInfoData.levelGiftSet1 != 0);
		sliderAwardTwo.gameObject.SetActive(isElite || isNightmare ? chapterInfoData.chapterGiftSet2 != 0 : levelInfoData.levelGiftSet2 != 0);
		sliderAwardThree.gameObject.SetActive(isElite || isNightmare ? chapterInfoData.chapterGiftSet3 != 0 : levelInfoData.levelGiftSet3 != 0);

		if (totalStarNum <= (isElite || isNightmare ? chapterInfoData.chapterGiftSet1 : levelInfoData.levelGiftSet1))
		{
			sliderAwardOne.value = (float)totalStarNum / (isElite || isNightmare ? chapterInfoData.chapterGiftSet1 : levelInfoData.levelGiftSet1);
			sliderAwardTwo.value = 0;
			sliderAwardThree.value = 0;
		}
		else if (totalStarNum <= (isElite || isNightmare ? chapterInfoData.chapterGiftSet2 : levelInfoData.levelGiftSet2))
		{
			sliderAwardOne.value = 1;
			sliderAwardTwo.value = (float)(totalStarNum - (isElite || isNightmare ? chapterInfoData.chapterGiftSet1 : levelInfoData.levelGiftSet1)) / ((isElite || isNightmare ? chapterInfoData.chapterGiftSet2 : levelInfoData.levelGiftSet2) - (isElite || isNightmare ? chapterInfoData.chapterGiftSet1 : levelInfoData.levelGiftSet1));
			sliderAwardThree.value = 0;
		}
		else if (totalStarNum <= (isElite || isNightmare ? chapterInfoData.chapterGiftSet3 : levelInfoData.levelGiftSet3))
		{
			sliderAwardOne.value = 1;
			sliderAwardTwo.value = 1;
			sliderAwardThree.value = (float)(totalStarNum - (isElite || isNightmare ? chapterInfoData.chapterGiftSet2 : levelInfoData.levelGiftSet2)) / ((isElite || isNightmare ? chapterInfoData.chapterGiftSet3 : levelInfoData.levelGiftSet3) - (isElite || isNightmare ? chapterInfoData.chapterGiftSet2 : levelInfoData.levelGiftSet2));
		}

		lableStarNumber.text = totalStarNum.ToString();
	}

	/// <summary>
	/// Must run after SetAwardBoxStarNumber, because it passes the stored totalStarNum to each box.
	/// Gift IDs 1 to 3 mark the matching box as claimed, and a null list marks none.
	/// </summary>
	public void SetAwardBoxGift(List<GiftInfo> GiftInfoList)
	{
		bool level1IsGifted = false;
		bool level2IsGifted = false;
		bool level3IsGifted = false;
		if (GiftInfoList != null)
		{
			foreach (var gift in GiftInfoList)
			{
				if (gift.giftId == 1)
				{
					level1IsGifted = true;
				}
				if (gift.giftId == 2)
				{
					level2IsGifted = true;
				}
				if (gift.giftId == 3)
				{
					level3IsGifted = true;
				}
			}
		}

		// awardBoxItems is indexed 0 to 2 directly here, so it needs at least three entries.
		awardBoxItems[0].SetStarNumAndLevelID(isElite || isNightmare ? chapterInfoData.chapterGiftSet1 : levelInfoData.levelGiftSet1,
			isElite || isNightmare ? chapterInfoData.levelID : levelInfoData.levelID, EmAwardLevel.ONE, totalStarNum, level1IsGifted);
		awardBoxItems[1].SetStarNumAndLevelID(isElite || isNightmare ? chapterInfoData.chapterGiftSet2 : levelInfoData.levelGiftSet2,
			isElite || isNightmare ? chapterInfoData.levelID : levelInfoData.levelID, EmAwardLevel.TWO, totalStarNum, level2IsGifted);
		awardBoxItems[2].SetStarNumAndLevelID(isElite || isNightmare ? chapterInfoData.chapterGiftSet3 : levelInfoData.levelGiftSet3,
			isElite || isNightmare ? chapterInfoData.levelID : levelInfoData.levelID, EmAwardLevel.THREE, totalStarNum, level3IsGifted);
	}

	public void PlayAwardBoxOpenEffect()
	{
		awardBoxItems[0].PlayOpenEffect();
		awardBoxItems[1].PlayOpenEffect();
		awardBoxItems[2].PlayOpenEffect();
	}

	public void ShowLevelAwardBoxItemEffect(bool show)
	{
		awardGameObject.SetActive(show);

		foreach (var item in awardBoxItems)
		{
			if (item != null)
			{
				if (show)
				{
					item.PlayCanGetEffect();
				}
				else
				{
					item.Reset();
				}
			}
		}
	}

	/// <summary>
	/// Remaining attempts are the configured base plus purchases minus uses. A base of 10 with 2
	/// bought and 5 used shows "7/10". The label is written even when hidden.
	/// </summary>
	public void ShowEliteAlreadyFightTimes(bool show)
	{
		totalFightTimesObj.gameObject.SetActive(show);
		int totalTimes = StaticDataCenter.GetConstVO().eliteBattle;
		int alreadyTimes = totalTimes + RoleDataCenter.roleInfoData.roleWarBean.eleteWaveBuyTimes - RoleDataCenter.roleInfoData.roleWarBean.eliteWaveUseTimes;
		labelTotalFightTimes.text = string.Format("{0}/{1}", alreadyTimes, totalTimes);

		btnBuyFightTimes.gameObject.SetActive(show);
	}

	public void OnEmHelpBtnClicked()
	{
		UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("Help_FbWaveDetailPanel"));
	}

	/// <summary>
	/// Player-info updates refresh the chapter header only in elite and nightmare.
	/// </summary>
	private void SetPlayerInfo(params object[] paras)
	{
		if (isElite || isNightmare)
		{
			SetChapterServerInfo(paras);
		}
	}
	/// <summary>
	/// Returns early when role or war data is missing. Otherwise it fills the header from
	/// curChapterID, so the chapter must be set first.
	/// </summary>
	public void SetChapterServerInfo(params object[] paras)
	{
		if (RoleDataCenter.roleInfoData == null || RoleDataCenter.roleInfoData.roleWarBean == null)
		{
			return;
		}
		ClearData();

		lblBattleNumber.text = string.Format(StormLocalization.Get("chapterNumber{0}"), GetChapterNumber(curChapterID));
		chapterInfoData = BattleFieldDataCenter.GetBattleChapterTemplateVO(curChapterID, false);
		lblName.text = StormLocalization.Get(chapterInfoData.chapterInfoName);
	}

	/// <summary>
	/// Cycles forward through chapters 1 to maxChapterID; with a maximum of 4, chapter 4 goes to 1.
	/// </summary>
	public void OnBtnNextUnitClicked()
	{
		curChapterID++;
		if (curChapterID > maxChapterID)
		{
			curChapterID = 1;
		}

		if (FbWaveDetailPanel.instance != null)
		{
			FbWaveDetailPanel.instance.UpdateChapterInfo();
		}

		RotateBall();
		RefreshLevelList();
	}
	/// <summary>
	/// Cycles backward; chapter 1 goes to maxChapterID.
	/// </summary>
	public void OnBtnPreUnitClicked()
	{
		curChapterID--;
		if (curChapterID < 1)
		{
			curChapterID = maxChapterID;
		}

		if (FbWaveDetailPanel.instance != null)
		{
			FbWaveDetailPanel.instance.UpdateChapterInfo();
		}

		RotateBall();
		RefreshLevelList();
	}

	private void RotateBall()
	{
		_chapterBall.Focus(curChapterID);
	}

	private void RefreshLevelList()
	{
		_levelList.SetChapter(curChapterID, false);
	}

	/// <summary>
	/// Switches difficulty after checking the current chapter against the target difficulty's
	/// progress. On rejection it calls switchDifficultyCtrl.Init with the old difficulty, so the
	/// selector shows the difficulty that is still in effect.
	/// </summary>
	public void OnSelectedDifficultyChanged(EmFbDifficulty d)
	{
		if (curDifficulty == d)
		{
			return;
		}

		// _maxChapterID is the highest chapter the target difficulty reaches, while maxChapterID
		// still holds the current difficulty's limit.
		int _maxChapterID = maxChapterID;
		if (d == EmFbDifficulty.Elite)
		{
			_maxChapterID = RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence / 10000;
		}
		else if (d == EmFbDifficulty.Nightmare)
		{
			_maxChapterID = RoleDataCenter.roleInfoData.roleWarBean.maxHardWave / 10000;
		}
		else
		{
			_maxChapterID = RoleDataCenter.roleInfoData.roleWarBean.maxWave / 10000;
		}

		// Elite is refused, with the next-chapter tip shown, only when the player is on the
		// current difficulty's last chapter and that chapter is beyond elite progress. A nightmare
		// switch instead pulls the chapter back to the furthest nightmare chapter.
		if (curChapterID == maxChapterID && curChapterID > _maxChapterID && d == EmFbDifficulty.Elite)
		{
			elitePage.ShowNextChapterTip();
			switchDifficultyCtrl.Init(curDifficulty);
			return;
		}
		else if (curChapterID > _maxChapterID && d == EmFbDifficulty.Nightmare)
		{
			curChapterID = _maxChapterID;
		}

		// A chapter of 0 or less, for example after clamping to a nightmare progress of 0,
		// restores the chapter for normal or elite, keeps the old difficulty and aborts.
		if (curChapterID <= 0)
		{
			Debug.LogError("服务器波次数据有问题");
			if (curDifficulty == EmFbDifficulty.Normal)
			{
				curChapterID = RoleDataCenter.roleInfoData.roleWarBean.maxWave / 10000;
			}
			else if (curDifficulty == EmFbDifficulty.Elite)
			{
				curChapterID = RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence / 10000;
			}
			switchDifficultyCtrl.Init(curDifficulty);
			return;
		}
		
		// Set before BeforeChangeMap, which reads the new difficulty to recompute maxChapterID and
		// the arrow wave.
		curDifficulty = d;
		
		BeforeChangeMap();
		if (isNormal)
		{
			curDifficultyHandler = normalPage;
		}
		else if (isElite)
		{
			curDifficultyHandler = elitePage;
		}
		else
		{
			curDifficultyHandler = nightmarePage;
		}
		ShowLeftRightMap();
		curDifficultyHandler.SetMap(curLevelMap, curChapterID);
		OnOpenAnimationFinished();
		// The help button is shown only for nightmare.
		emHelpBtnObj.SetActive(curDifficulty == EmFbDifficulty.Nightmare);
	}


	bool _chapterVisable;
	/// <summary>
	/// The stored value outlives the ball itself, so InstanceBall can apply it once loading
	/// finishes. Showing the ball also turns it to the current chapter.
	/// </summary>
	public bool ChapterBallVisable 
	{
		get {return _chapterVisable;}
		set
		{
			_chapterVisable = value;
			if (_chapterBallAll != null)
			{
				_chapterBallAll.SetActive(_chapterVisable);
			}
			if (_chapterVisable && _chapterBall != null)
			{
				_chapterBall.Focus(curChapterID);
			}
		}
	}

	bool _levelVisable;
	/// <summary>
	/// Same pattern as ChapterBallVisable. Showing the list passes true to SetChapter, while
	/// chapter buttons pass false.
	/// </summary>
	public bool LevelListVisable
	{
		get { return _levelVisable; }
		set
		{
			_levelVisable = value;
			if (_levelList != null)
			{
				_levelList.gameObject.SetActive(_levelVisable);
			}
			if (_levelVisable && _levelList != null)
			{
				_levelList.SetChapter(curChapterID, true);
			}
		}
	}
	/// <summary>
	/// 播放新副本开启的动画
	/// </summary>
	public void PlayNewLevelOpenAnim()
	{ 
		// The mark index comes from the level's digit within its chapter: maxWave 30205 gives 302
		// % 10 = 2, so mark index 1.
		if (RoleDataCenter.isNewNormalWaveOpened)
		{
			FbLevelItemMark itemMark = curLevelMap.myLevelMark.itemMarks[RoleDataCenter.roleInfoData.roleWarBean.maxWave / 100 % 10 - 1];
			if (itemMark != null)
			{
				curLevelMap.OpenLevelStart(itemMark.itemID - 1);
			}
		}
	}

	public void SetLevelMapState()
	{
		curLevelMap.SetLevelItemsState();
	}

	// <summary>
	// 扫荡的特效，像箭头一样指向扫荡波次
	// </summary>
	public void ScanWave(int waveID)
	{
		scanWaveID = waveID;
		RefreshData();
	}
	// <summary>
	// 取消扫荡特效
	// </summary>
	public void ClearScanWave()
	{
		scanWaveID = 0;
	}

	/// <summary>
	/// Builds the localisation key from the chapter number, so chapter 3 looks up "Id_General_3".
	/// </summary>
	public static string GetChapterNumber(int number)
	{
		return StormLocalization.Get("Id_General_" + number);
	}

	public void OnOpenAnimationFinished()
	{
		curDifficultyHandler.OnOpenAnimationFinished();
	}

	/// <summary>
	/// Static, so it works from the static wave, level and difficulty fields rather than a panel
	/// instance.
	/// </summary>
	public static void OpenWaveDetailPanel()
	{
		showLevelDetailPanelOnOpen = false;

		BattleNormalSetVO template = BattleNormalSetVODataCenter.GetTemplateVO(curWaveID, true);
		// Computed from the template of curWaveID before the elite override below, so it reflects
		// the wave held before the override.
		bool isLastWave = template != null && template.gameMode == 4;
		if (isNormal)
		{
			UIPanelManagerLocal.instance.OpenPanel("City/FbWaveDetailPanel", curLevelID, curWaveID);
		}
		else
		{
			// In elite mode the detail panel opens on the furthest elite wave when one exists.
			// This also overwrites the static curWaveID.
			curWaveID = isElite && RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence > 0 ? RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence : curWaveID;
			UIPanelManagerLocal.instance.OpenPanel("City/FbSpecialWaveDetailUIpanel", isLastWave, curLevelID, curWaveID);
		}
	}

	public void OnNightmareAllGetClick()
	{
		WarCGMessage.CG_QuickIncome_StationedInfo(true);
	}

	public void OnOneKeySendHeroBtnClick()
	{
		WarCGMessage.CG_QuickGarrison_StationedInfo(true);
	}


	public void OnStrengthClick()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/StrengthEnergyBuyPanel", 5);
	}
	
	/// <summary>
	/// When the game is already in the city state, closing the map and panel is enough. Otherwise
	/// it also starts the city scene.
	/// </summary>
	public void OnClickBack()
	{
		curLevelMap.Close();
		DisplayModelManager.Release();
		CloseClick();

		if (Main.curState == GameState.GS_CITY)
		{
			return;
		}

		//关闭本Panel，并进入出生城市
		Main.StartCityScene();
	}

	public void OnBtnCloseClicked()
	{
		CloseClick();
		UIPanelManagerLocal.instance.OpenPanel("City/MainCityUIPanel");
	}

	/// <summary>
	/// 重置精英副本挑战次数
	/// </summary>
	public void OnJYOrEMBuyFightTimesBtnClicked()
	{
		// The difficulty is sent as its integer value, with 0 as the second argument.
		UIPanelManagerLocal.instance.OpenPanel("City/FbResetUIPanel", (int)curDifficulty, 0);
	}

	public void OnOpenRank()
	{
		if (RoleDataCenter.IsFunctionOpenedAndShowTips(EmFunctionID.FbRank, false))
		{
			UIPanelManagerLocal.instance.OpenPanel("City/FbRankPanel");
		}
	}

	private void ShowMoneyBySelf()
	{
		showMoney = false;
		UIMoneyPanel.ShowMoney(this, EItemType.None, 0);
	}

	/// <summary>
	/// A call with no arguments keeps any previously stored reward message, which UpdateMoney shows
	/// again.
	/// </summary>
	public void ShowIdleReward(params object[] paras)
	{
		if (paras != null && paras.Length != 0)
		{
			rewardMsg = paras[0] as GC_Sys_Reward_Msg;
		}
		UpdateMoney();
	}

	/// <summary>
	/// Refreshes the silver display through UIMoneyPanel.instance, which ShowMoneyBySelf set up on
	/// open.
	/// </summary>
	private void UpdateMoney()
	{
		UIMoneyPanel.instance.silverCtrl.ShowMoney();
		if (rewardMsg != null)
		{
			UIPanelManagerGlobal.instance.OpenPanel("Global/CommonRewardPanel", rewardMsg.rewardList);
		}
	}
	/// <summary>
	/// Selects a level within the current difficulty and redraws the current map for it.
	/// </summary>
	public void ChangeWaveMap(int levelID)
	{
		curLevelID = levelID;
		RefreshData();
	}

	/// <summary>
	/// Redraws with curLevelID through whichever difficulty handler is current.
	/// </summary>
	public void RefreshData()
	{
		curDifficultyHandler.SetMap(curLevelMap, curLevelID);
	}
}
