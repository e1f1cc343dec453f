/*
 * Drives the in-battle HUD: Init fills the stage name and wave labels for the current battle mode,
 * plays a wave banner, and keeps an overhead title above each hero. Titles live in a pooled list.
 * A title is reused for the same hero, else a cleared one is taken, else the prefab is copied;
 * clearing a title only frees it for reuse. A hero whose level-up is affordable has no title. Init
 * subscribes RefreshTitle to hero level-up data so the whole set is re-evaluated, and OnDestroy
 * removes that subscription. The button handlers switch scenes according to the battle mode.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIBattlePostedPanel : UIPanelCtrlBase
{
	private const string CLUBBATTLE_PVE_POSTED_CANOTFIGHT_COMPLATE = "clubbattle_pve_posted_canotfight_complate";
	private const string CLUBBATTLE_PVE_POSTED_CANOTFIGHT_NOHEROIN = "clubbattle_pve_posted_canotfight_noheroin";
	private const float TOWERLOCK_OFFSET_X = 0f;	
	private const float TOWERLOCK_OFFSET_Y = 140f;
	private const float HERO_OPERATION_OFFSET_Y = 100f;

	public GameObject closeBtn;
	public GameObject objAppstoreHide;
	public UILabel waveNameLabel;
	public UILabel waveNumLabel;
	public UIPanel popPanel;
	//武将头顶信息
	public Transform heroTitleParent;
	public GameObject heroTitlePrefab;
	//关卡提示信息
	public UIAnimManager waveInfoAM;
	public UILabel waveLabel;
    public GuideBgDragTipAnimation bgDragTipAnimation;
    public UIAnimEffectSyn uiFight;
    
    /// <summary>
    /// Pool of overhead titles. An entry whose actorFollow is null is free, and ShowHeroTitle
    /// reuses it before instantiating a new one.
    /// </summary>
    List<UIHeroTitle> heroTitleList = new List<UIHeroTitle>();
    public int recommendHeroType = 0;
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null whenever no panel exists.
    /// </summary>
    public static UIBattlePostedPanel instance;

	void Awake()
	{
		foreach (UIHeroTitle ht in heroTitleList)
		{
			ht.transform.parent = heroTitleParent;
		}

		instance = this;
	}

	void OnDestroy()
	{
        // Undoes the registration made at the end of Init.
        DynamicDataCenter.RemoveCallBack(EmDataType.HeroLvUpInBattle, RefreshTitle);
        instance = null;
	}
    
    public void ShowPanel()
    {
        uiFight.gameObject.SetActive(true);
    }
    
    public void HidePanel()
    {
        // Titles are cleared before the HUD root is hidden, so pooled entries stop following their
        // heroes.
        HideHeroTitles();
        uiFight.gameObject.SetActive(false);
    }

	public void Init()
	{
		if (closeBtn != null)
		{
			closeBtn.SetActive(true);
		}

		if (objAppstoreHide != null)
		{
			objAppstoreHide.SetActive(true);
		}

		// Clearing first, then showing, rebuilds every title from the current hero list instead of
		// keeping ones left from an earlier battle.
		HideHeroTitles();
		ShowAllHeroTitles();

		// Each battle mode fills the labels from its own data source, and any mode not listed
		// falls back to the normal layout.
		switch (Main.battleType)
		{
			case BattleType.CLUB_BATTLE:
				{
					InitClubPost(); 
					break;
				}
			case BattleType.DAILY_BATTLE:
				{
					InitDailyPost(); 
					break;
				}
			case BattleType.ELITE_BATTLE :
				{
					InitElitePost(); 
					break;
				}
			case BattleType.NORMAL_BATTLE :
				{
					InitNormalPost(); 
					break;
				}
			case BattleType.WARHIGHEST_BATTLE :
				{
					InitWarHighestPost(); 
					break;
				}
			case BattleType.TEAMFIGHTING_BATTLE :
				{
					InitTeamFightingPost(); 
					break;
				}
			default :
				{
					InitNormalPost(); 
					break;
				}
		}
        
        // The drag hint plays only on wave 201, on the first play, and on screens wider than
        // 1.34:1. For example, 1920x1080 gives 1.78 and shows it, while 1024x768 gives 1.33 and
        // does not. The float cast keeps the ratio from being integer-divided.
        if(Main.waveID == 201 && LevelManagerBattle.isFirstPlay && (float)Screen.width/Screen.height > 1.34)
        {
			bgDragTipAnimation.gameObject.SetActive(true);
            bgDragTipAnimation.StartBgDragTip();
        }
        
        // Registers RefreshTitle for hero level-ups during battle; OnDestroy removes it.
        DynamicDataCenter.RequestData(EmDataType.HeroLvUpInBattle, RefreshTitle, false);
    }

    /// <summary>
    /// Ignores the event arguments and rebuilds every title.
    /// </summary>
    void RefreshTitle(params object[] objs)
    {
        ShowAllHeroTitles();
    }

	public void InitClubPost()
	{
		var battleTemp = StaticDataCenter.GetBattleNormalTemplate(Main.waveID);

		string levelName = StormLocalization.Get("castle_pve_difficult");
		// Builds a key from the club fight level (level 3 gives "Id_General_3"), and its localized
		// text fills the placeholder in the difficulty string.
		string heroLvName = "Id_General_" + ClubBattleDataCenter.fightLevel;
		waveNameLabel.text = string.Format(levelName, StormLocalization.Get(heroLvName));
		waveNumLabel.text = StormLocalization.Get(battleTemp.levelInfoName);
	}

	public void InitNormalPost()
	{
		var battleLevelTemp = StaticDataCenter.GetBattleLevelInfoTemplate(Main.levelID);
		var battleTemp = StaticDataCenter.GetBattleNormalTemplate(Main.waveID);

		waveNameLabel.text = StormLocalization.Get(battleLevelTemp.levelInfoName);
		waveNumLabel.text = StormLocalization.Get(battleTemp.levelInfoName);

		// For wave 100001 the banner shows only the wave name; otherwise it reads "level-wave".
		if(Main.waveID != 100001)
		{
			ShowWaveInfo(StormLocalization.Get(battleLevelTemp.levelInfoName) + "-" + StormLocalization.Get(battleTemp.levelInfoName));
		}
		else
		{
			ShowWaveInfo(StormLocalization.Get(battleTemp.levelInfoName));
		}
	}

	public void InitElitePost()
	{
	}

	public void InitDailyPost()
	{
		DailyInstanceTemplateVO dailyinstanceTemplate = DailyInstanceDataCenter.curInstance;
		BattleNormalSetVO battletemp = StaticDataCenter.GetBattleNormalTemplate(Main.waveID);
		
		waveNameLabel.text = StormLocalization.Get(dailyinstanceTemplate.instanceNameID2);
		// Daily battles leave the wave number blank, and the banner pairs the instance name with
		// the wave name.
		waveNumLabel.text = string.Empty;
		
		if(Main.waveID != 100001)
		{
			ShowWaveInfo(StormLocalization.Get(dailyinstanceTemplate.instanceNameID2) + "-" + StormLocalization.Get(battletemp.levelInfoName));
		}
	}

	public void InitTeamFightingPost()
	{
		// Looks up the wave template by the team-fighting battle id, while the banner check below
		// still tests Main.waveID.
		var battleTemp = StaticDataCenter.GetBattleNormalTemplate(TeamFightingDataCenter.CurBattleId);
        
        string teamName = string.Empty;
		// With no current team the name stays empty, so the label is blank and the banner starts
		// with "-".
		if(TeamFightingDataCenter.curTeamVO != null)
        {
            teamName = StormLocalization.Get(TeamFightingDataCenter.curTeamVO.teamNameId1);
        }
        
		waveNameLabel.text = teamName;
		waveNumLabel.text = StormLocalization.Get(battleTemp.levelInfoName);
        
        if(Main.waveID != 100001)
        {
            ShowWaveInfo(teamName + "-" + StormLocalization.Get(battleTemp.levelInfoName));
        }
    }

	private void InitWarHighestPost()
	{
		WarhighestTemplateVO templateVO = WarhighestTemplateVODataCenter.GetTemplateVO(WarhighestDataCenter.curEnterLevelID, true);

		// When no template is found the name label keeps its previous text. This mode shows no
		// wave banner.
		if (templateVO != null)
		{
			waveNameLabel.text = StormLocalization.Get(templateVO.levelName);
		}

		waveNumLabel.text = string.Format(StormLocalization.Get("warhighest_waveIndex"), MUtils.GetUPPERNum(WarhighestDataCenter.curEnterWaveData.waveIndex));
	}
	private void ShowWaveInfo(string text)
	{
		waveLabel.text = text;

		// The label text is set even without an animator, but the banner only appears when one is
		// assigned.
		if (waveInfoAM != null)
		{
			waveInfoAM.gameObject.SetActive(true);
			waveInfoAM.Play();
		}
	}
    
	public void HideHeroTitles()
	{
		foreach(UIHeroTitle heroTitle in heroTitleList)
		{
			heroTitle.Clear();
		}
	}

	public void ShowAllHeroTitles()
	{
		// Restarts the shared depth counter so the titles placed in this pass stack up from the
		// minimum again.
		UIHeroTitle.ResetDepth();
		List<ActorAIBase> heroList = LevelManagerBattle.GetHeroList();
		HeroAI hero = null;
		foreach(ActorAIBase actor in heroList)
		{
			hero = actor as HeroAI;
			if (hero != null)
			{
				// A hero whose next level-up cost is positive, covered by the shared hero
				// resource, and who can still level up loses its title. With 300 resource and a
				// cost of 200 the title is hidden, while a cost of 0 keeps it.
				if ((LevelManagerBattle.heroRes >= hero.GetLevelUpRes(0)) && hero.GetLevelUpRes(0) > 0 && hero.CanLevelUp())
				{
					HideHeroTitle(hero);
				}
				else
				{
					ShowHeroTitle(hero);
				}
			}
		}
	}

	public void ShowHeroTitle(HeroAI actor)
	{
		if (actor == null)
		{
			return;
		}

		// Same affordability test as ShowAllHeroTitles, so a direct call cannot put a title on a
		// hero that is ready to level up.
		if ((LevelManagerBattle.heroRes >= actor.GetLevelUpRes(0)) && actor.GetLevelUpRes(0) > 0 && actor.CanLevelUp())
		{
			return;
		}

		// Once the depth counter is used up, all titles are re-layered from the minimum before
		// this one takes its depth.
		if (UIHeroTitle.ReachMaxDepth())
		{
			ShowAllHeroTitles();
		}

		// A hero that already holds a title only has it raised above the others.
		foreach (UIHeroTitle ht in heroTitleList)
		{
			if (ht.actorFollow == actor)
			{
				ht.SetDepth();
				return;
			}
		}

		UIHeroTitle heroTitleUse = null;
		foreach (UIHeroTitle ht in heroTitleList)
		{
			if (ht.actorFollow == null)
			{
				heroTitleUse = ht;
				break;
			}
		}

		if (heroTitleUse == null)
		{
			// Grows the pool when no free title exists; the new one is parented under
			// heroTitleParent at unit scale.
			GameObject heroTitle = GameObject.Instantiate(heroTitlePrefab);
			heroTitleUse = heroTitle.GetComponent<UIHeroTitle>();
			heroTitle.transform.parent = heroTitleParent;
			heroTitle.transform.localScale = Vector3.one;
			heroTitleList.Add(heroTitleUse);
		}

		heroTitleUse.SetActor(actor, actor.dataStars, actor.heroTemp.star);
	}

	public void HideHeroTitle(ActorAIBase actor)
	{
		// Clears only the first title following this actor, which returns it to the pool.
		foreach (UIHeroTitle ht in heroTitleList)
		{
			if (ht.actorFollow == actor)
			{
				ht.Clear();
				return;
			}
		}
	}
	#region NGUI事件触发

	public void onBackBtnClick()
	{
        // Hero positions are sent before leaving the battle, as in the main city and recruit
        // handlers.
        LevelTowerHero.SendHeroXyToServer();

		// Mode checks run in this order, and any mode not matched returns to the level map.
		if (Main.IsInClubPveBattle())
		{
			Main.StartClubBattleScene();
		}
		else if (Main.IsInWarHighestPveBattle())
		{
			Main.StartWarhighestScene();
		}
		else if (Main.IsInTeamFightingPveBattle())
		{
			Main.StartTeamFightingScene();
		}
        else if (Main.battleType == BattleType.ELITE_BATTLE)
        {
            Main.StartEliteCopyScene();
        }
		else
		{
			Main.StartLevelMapScene(-1, -1, false);
		}
	}
	/// <summary>
	/// 回到主城
	/// </summary>
	public void onMainCityBtnClick()
	{
        LevelTowerHero.SendHeroXyToServer();
        Main.StartCityScene();
	}
	/// <summary>
	/// 去招募我
	/// </summary>
	public void OnRecruitNow()
	{
        LevelTowerHero.SendHeroXyToServer();
		Main.SetChangeScenePanel("City/RecruitUIpanel");
		Main.StartCityScene();
	}
	/// <summary>
	/// 显示战斗胜利奖励资源小泡泡
	/// </summary>
	public void onTipMarkBtnClick()
	{
		popPanel.gameObject.SetActive(true);
	}
	/// <summary>
	/// 关闭战斗胜利奖励资源小泡泡
	/// </summary>
	public void onPopCloseBtnClick()
	{
		popPanel.gameObject.SetActive(false);
	}

    public void OnTaskBtnClick()
	{
		Main.SetChangeScenePanel("City/TaskPanel");
		Main.StartCityScene();
	}

	public void OnStarBtnClick()
	{
		Main.SetChangeScenePanel("City/UIFbLevelPanel");
        Main.StartCityScene();
	}

	#endregion
}
