/*
 * Drives one level node on the difficulty map: its base sprite, road-point trail, star display,
 * first-kill tag, idle and selection effects, and a wave-scan countdown. LinkMark must run first
 * to pair the item with its FbLevelItemMark, because Show, StartScan and the icon code read wave
 * data through that mark. The panel calls Hide or Show to draw the node closed or open.
 * PlayOpenEffect followed by per-frame UpdateOpenEffect calls animates a newly opened node, and
 * Show does nothing while that animation runs. Sprite choices follow the static mode flags of
 * UIFbLevelPanel (normal, elite, nightmare).
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent( typeof(BoxCollider) )]
[ExecuteInEditMode]
public class FbLevelNormalItem : MonoBehaviour {

	/// <summary>
	/// Index handed to the current level map's PlayOpenEffect once this item's opening animation
	/// finishes.
	/// </summary>
	private int selfIndex;

	static Color ROAD_OPEN_COLOR = new Color(159/255.0f, 190/255.0f, 247/255.0f);
	static Color ROAD_CLOSE_COLOR = new Color(106/255.0f, 121/255.0f, 149/255.0f);
	static Color STAR_FULL_COLOR = Color.green;
	static Color STAR_COLOR = Color.white;

	static Vector3 normalStarPos = new Vector3( 131, -68, 0 );
	static Vector3 nightmareStarPos = new Vector3( 15, -30, 0 );

	public UILabel labelOpenLevel;
	public UISprite spriteStar;
	public UILabel labelStarNumber;

	public UILabel labelWaveNumber;
	public UISprite spriteButton;

	public UISprite spriteFirstKill;
	public UILabel labelFirstKill;

	public UIParticleEffect selectEffect;
	public UIParticleEffect curEffect;
	public UIParticleEffect newEffect;
	public UIParticleEffect idleEffect;
	public UIParticleEffect idleEffect2;
	public UIParticleEffect scanOverEffect;
	public GameObject fightBtn;

	public GameObject scanObj;
	public UISprite scanProgress;
	public UILabel scanTimeleft;
	/// <summary>
	/// Wave being scanned; ScanCountDown reads its template for the full cooldown, and ScanOver
	/// resets it to 0.
	/// </summary>
	private int scaningWave = 0;
	/// <summary>
	/// True while a scan countdown runs; StartScan sets it, and SetIdle reads it to keep the fight
	/// button hidden during a scan.
	/// </summary>
	private bool scaning = false;

	public UIImageCtrl heroIconCtrl;
	public UIIconCtrl itemIconCtrl;
	public GameObject goHeroItemFlag;

	public List<UISprite> roadPointsList;
	/// <summary>
	/// Set by LinkMark; Show and StartScan read it without a null check, so it must be linked
	/// before they run.
	/// </summary>
	FbLevelItemMark waveMark;

	const string FIRSTKILL_ROLENAME = "bq_firstkill";
	const string FIRSTKILL_ROLENUMBER = "type_pvp";

	const string CLUB_OPEN = "Wave_Elite";
	const string CLUB_CLOSE = "Wave_elite_B";

	const string BOSS_OPEN = "wave_emeng_s";
	const string BOSS_CLOSE = "wave_emeng_b";

	const string NORMAL_OPEN = "guaji_zhuangt_but03";
	const string NORMAL_CLOSE = "guaji_zhuangt_but00";


	const string SPECIAL_OPEN = "Wave_Elite";
	const string SPECIAL_CLOSE = "Wave_elite_B";


	const string NIGHTMARE_OPEN = "wave_emeng_s";
	const string NIGHTMARE_CLOSE = "wave_emeng_b";

	const string IDLE_MARK = "guaji_zhuangt_but01";
	const string STAR_0 = "star_000";
	const string STAR_1 = "star_001";
	const string STAR_2 = "star_002";
	const string STAR_3 = "star_003";

	/// <summary>
	/// Last star count passed to ShowStar.
	/// </summary>
	int starNum;
	/// <summary>
	/// With hideGameObject true the whole node is deactivated. Otherwise it stays visible in its
	/// closed look: closed base sprite, dimmed road points, and no icons, stars or first-kill tag.
	/// The fight button and scan UI are hidden in both cases.
	/// </summary>
	public void Hide( bool hideGameObject = false )
	{
		fightBtn.gameObject.SetActive( false );
		scanObj.SetActive(false);

		if ( hideGameObject )
		{
			gameObject.SetActive(false);
			return;
		}

		// Without a base sprite the closed look cannot be drawn, so the node is left as it is.
		if( null == spriteButton) return;
		gameObject.SetActive(true);
		itemIconCtrl.gameObject.SetActive( false );
		heroIconCtrl.gameObject.SetActive( false );
		goHeroItemFlag.SetActive( false );

		spriteFirstKill.gameObject.SetActive(false);

		SetSpriteButton(false);
		ShowRoadPoints(false);
		labelWaveNumber.gameObject.SetActive(false);
		HideStar();

	}

	/// <summary>
	/// Draws the open state; a starTotal above 3 makes ShowStar use a "star/total" label instead of
	/// the star sprite.
	/// </summary>
	public void Show(int starNumber, int starTotal = 3)
	{
		fightBtn.gameObject.SetActive( false );
		scanObj.SetActive( false );

		if( null == spriteButton) return;

		// Leaves the node alone while UpdateOpenEffect is still revealing it; that animation's
		// last step finishes the reveal itself.
		if(isPlayingOpenEffect) return;

		gameObject.SetActive(true);
		ShowRoadPoints(true);
		labelWaveNumber.gameObject.SetActive(false);
		SetSpriteButton(true);

		// Icons are hidden in normal and elite modes and for nightmare waves that are not fully
		// starred. For example, nightmare with 2 of 3 stars hides them, while 3 of 3 shows the
		// stationed hero or reward item.
		if( ( starNumber < starTotal && UIFbLevelPanel.isNightmare ) || !UIFbLevelPanel.isNightmare)
		{
			itemIconCtrl.gameObject.SetActive( false );
			heroIconCtrl.gameObject.SetActive( false );
			goHeroItemFlag.SetActive( false );
		}
		else if( null != waveMark.myWaveInfo )
		{
			ShowItemOrHero();
		}

		ShowStar(starNumber, starTotal);

		ShowFirstKill();

		// A countdown starts only if the panel's scan wave is this item's wave; see StartScan.
		StartScan(  UIFbLevelPanel.instance.scanWaveID );
	}


	/// <summary>
	/// Shows a hero portrait when a hero is stationed on the wave (key above 0); otherwise shows an
	/// item icon for the first entry in the wave's spoils list.
	/// </summary>
	void ShowItemOrHero()
	{
		goHeroItemFlag.SetActive( true );
		if( 0 < waveMark.myWaveInfo.stationedHeroKey )
		{
			if( null != itemIconCtrl )
			{
				itemIconCtrl.gameObject.SetActive( false );
			}
			if( null != heroIconCtrl )
			{
				heroIconCtrl.gameObject.SetActive( true );
				HeroData data = HeroDataCenter.GetHeroDataByHeroKey( waveMark.myWaveInfo.stationedHeroKey );
				if( null != data )
				{
					heroIconCtrl.SetImage( data.heroTmpl.piture );
				}
			}
		}
		else
		{
			if( null != heroIconCtrl )
			{
				heroIconCtrl.gameObject.SetActive( false );
			}
			if( null != itemIconCtrl )
			{
				string itemPath = waveMark.battleNormalSetVO.spoils;
				if( null!=itemPath )
				{
					// Spoils is a comma-separated list of template IDs, and only the first is
					// used; for example, "205,301" shows item 1 of template 205. An unparsable
					// entry becomes 0 through PraseInt's default.
					string[] itemArry = itemPath.Split(new char[]{','});
					if(null!=itemArry && 0<itemArry.Length)
					{
						BattleHardTemplateVO vo = BattleHardTemplateVODataCenter.GetTemplateVO(MUtils.PraseInt(itemArry[0], 0));
						if(null!=vo)
						{
							itemIconCtrl.SetInfo(vo.item1ID, vo.item1Type, vo.item1Count);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Every road point stays active either way; the flag only picks the open or closed colour. A
	/// null list is replaced by an empty one, so later loops, including UpdateOpenEffect, can
	/// iterate it.
	/// </summary>
	void ShowRoadPoints( bool show )
	{
		if( null == roadPointsList )
		{
			roadPointsList = new List<UISprite>();
		}

		foreach( UISprite point in roadPointsList )
		{
			if( show )
			{
				point.gameObject.SetActive(true);
				point.color = ROAD_OPEN_COLOR;
			}
			else
			{
				point.gameObject.SetActive(true);
				point.color = ROAD_CLOSE_COLOR;
			}
		}
	}


	public void HideStar()
	{
		spriteStar.gameObject.SetActive(false);
		labelStarNumber.gameObject.SetActive(false);
	}



	/// <summary>
	/// A star count of 0 hides both star widgets. For totals up to 3, the star sprite for the count
	/// is shown; larger totals use text, so 4 of 6 gives "4/6".
	/// </summary>
	public void ShowStar( int star, int total )
	{
		starNum = star;
		if( 0 == star )
		{
			spriteStar.gameObject.SetActive(false);
			labelStarNumber.gameObject.SetActive(false);
			return;
		}

		if( total > 3 )
		{
			spriteStar.gameObject.SetActive(false);
			labelStarNumber.gameObject.SetActive(true);

			labelStarNumber.text = string.Format("{0}/{1}", star , total );
		}
		else
		{
			spriteStar.gameObject.SetActive(true);
			labelStarNumber.gameObject.SetActive(false);

			switch( starNum )
			{
			case 0:
				spriteStar.spriteName = STAR_0;
				break;
			case 1:
				spriteStar.spriteName = STAR_1;
				break;
			case 2:
				spriteStar.spriteName = STAR_2;
				break;
			case 3:
				spriteStar.spriteName = STAR_3;
				break;
			}
		}
	}

	/// <summary>
	/// Links in both directions so the mark can reach this item, then moves the node onto the
	/// mark's local position.
	/// </summary>
	public void LinkMark( FbLevelItemMark mark )
	{
		waveMark = mark;
		if( null != mark )
		{
			mark.item = this;
			transform.localPosition = mark.transform.localPosition;
		}
	}

	/// <summary>
	/// Clicks are forwarded to the linked mark; an unlinked item ignores them.
	/// </summary>
	public void OnClick()
	{
		if( null != waveMark )
		{
			waveMark.OnBtnOpenClicked();
		}
	}

	public int openEffectStep;
	public float openEffectTimer;
	public bool isPlayingOpenEffect = false;

	/// <summary>
	/// 播放开启动画
	/// </summary>
	public void PlayOpenEffect(int selfindex)
	{
		// Waits 1 s before the first step. The caller then drives the animation by calling
		// UpdateOpenEffect each frame until it returns true.
		isPlayingOpenEffect = true;
		openEffectStep = 0;
		openEffectTimer = 1.0f;
		selfIndex = selfindex;
		gameObject.SetActive(true);
	}

	/// <summary>
	/// 每帧刷新开启动画
	/// </summary>
	/// <returns><c>true</c>, 结束动画, <c>false</c> 继续动画.</returns>
	/// <param name="deltaTime">Delta time.</param>
	public bool UpdateOpenEffect(float deltaTime)
	{
		// Steps 0 to Count-1 each reveal one road point with a 0.2 s scale-in. The step then jumps
		// to 10: step 10 shows the open base, and step 11 ends the animation and hands off to the
		// level map. With 3 points, for example, point 0 appears after 1 s and points 1 and 2
		// follow at 0.2 s gaps. Step 3 becomes 10 on the next call, the base appears, and 0.2 s
		// later the method returns true.
		openEffectTimer -= deltaTime;

		if(openEffectTimer > 0)
		{
			return false;
		}

		if(openEffectStep < roadPointsList.Count) //动画播放路径点序列
		{
			UISprite sprite = roadPointsList[openEffectStep];
			openEffectStep++;
			// The new timer also sets the duration of the scale-in started below.
			openEffectTimer = 0.2f;

			if(sprite != null)
			{
				sprite.color = ROAD_OPEN_COLOR;
				sprite.gameObject.SetActive(true);
				UIAnimCenter.StartAnim(FbLevelMap.instance.GetInstanceID(), sprite.transform, CurveMethod.Scale_Appear, openEffectTimer);
			}
		}
		else if(openEffectStep < 10)
		{
			// The timer is not reset here, so the base step runs on the very next call.
			openEffectStep = 10;
		}
		else if(openEffectStep == 10) //播放底座动画
		{
			openEffectStep++;
			openEffectTimer = 0.2f;
			SetSpriteButton(true);
			UIAnimCenter.StartAnim(FbLevelMap.instance.GetInstanceID(), spriteButton.transform, CurveMethod.Scale_Appear, openEffectTimer);
		}
		else if (openEffectStep == 11)
		{
			// Clears the global new-wave flag, starts the level map's opening effect with
			// selfIndex, and shows this node's "new" effect.
			isPlayingOpenEffect = false;
			RoleDataCenter.isNewNormalWaveOpened = false;
			UIFbLevelPanel.instance.curLevelMap.PlayOpenEffect(selfIndex);
			NewLevel (true);

			return true;
		}
		return false;
	}


	/// <summary>
	/// 设置底座状态
	/// </summary>
	/// <param name="isOpen">If set to <c>true</c> is open.</param>
	private void SetSpriteButton(bool isOpen)
	{
		// Picks the open or closed base sprite for the current mode; if no mode flag is set, the
		// sprite name is left unchanged. MakePixelPerfect then resizes the sprite to match.
		spriteButton.gameObject.SetActive(true);
		if( UIFbLevelPanel.isNormal )
		{
			spriteButton.spriteName = isOpen ? NORMAL_OPEN : NORMAL_CLOSE;
		}
		else if( UIFbLevelPanel.isElite )
		{
			spriteButton.spriteName = isOpen ? SPECIAL_OPEN : SPECIAL_CLOSE;
		}
		else if( UIFbLevelPanel.isNightmare )
		{
			spriteButton.spriteName = isOpen ? NIGHTMARE_OPEN : NIGHTMARE_CLOSE;
		}
		spriteButton.MakePixelPerfect();
	}

	/// <summary>
	/// Idling shows the idle mark in every mode; otherwise the base keeps its current sprite. The
	/// fight button appears only when idling on a wave that is not passed and no scan is running.
	/// </summary>
	public void SetIdle(bool isIdling, bool passed)
	{
		spriteButton.gameObject.SetActive(true);
		if( UIFbLevelPanel.isNormal )
		{
			spriteButton.spriteName = isIdling ? IDLE_MARK : spriteButton.spriteName;
		}
		else if( UIFbLevelPanel.isElite )
		{
			spriteButton.spriteName = isIdling ? IDLE_MARK : spriteButton.spriteName;
		}
		else if( UIFbLevelPanel.isNightmare )
		{
			spriteButton.spriteName = isIdling ? IDLE_MARK : spriteButton.spriteName;
		}
		spriteButton.MakePixelPerfect();

		fightBtn.SetActive(!scaning && isIdling && !passed);
		if (isIdling)
		{
			idleEffect.Play();
			idleEffect2.Stop(false);
			// Stopping idleEffect2 first makes it restart from the beginning each call.
			idleEffect2.Play();
			if (!passed)
			{
				scanOverEffect.Play();
			}
			else
			{
				scanOverEffect.Stop(false);
			}
		}
		else
		{
			idleEffect.Stop(false);
			idleEffect2.Stop(false);
			scanOverEffect.Stop(false);
		}
	}

	/// <summary>
	/// Only the item whose mark has this wave ID reacts, and only the player's highest wave
	/// (maxWave) actually starts a scan. Time left on the StartScanWave schedule resumes an earlier
	/// scan; 0 means there is none, so the full waveCD is used.
	/// </summary>
	public void StartScan( int waveId )
	{
		if(waveMark.waveOrLevelID != waveId)
		{
			return;
		}

		BattleNormalSetVO vo = BattleNormalSetVODataCenter.GetTemplateVO(waveId);

		long lastscanTime = TimerSchedule.GetInstance().LeftTime("StartScanWave");
		if(waveId== RoleDataCenter.roleInfoData.roleWarBean.maxWave)
		{
			scaning = BattleFieldDataCenter.StartScanWave(waveId, (lastscanTime == 0)? vo.waveCD : lastscanTime );
			scaningWave = waveId;
		}
		fightBtn.SetActive(!scaning);
		scanObj.SetActive(scaning);
		if (scaning)
		{
			scanProgress.gameObject.SetActive(true);
			scanTimeleft.gameObject.SetActive(true);
			// The countdown gets this object and the name ScanOver as its completion target, and
			// ScanCountDown formats each tick.
			UICountDownTimer timer = scanTimeleft.GetComponent<UICountDownTimer>();
			if (timer != null)
			{
				timer.StartCountDown((lastscanTime == 0)? vo.waveCD : lastscanTime, gameObject, "ScanOver", UICountDownTimer.TimerType.UnityTime);
				timer.SetShowTimeFunc(ScanCountDown);
			}
		}
		else
		{
			// With no scan running, ScanOver shows the fight button and clears the panel's scan
			// wave.
			ScanOver();
		}
	}

	/// <summary>
	/// Shows whole seconds left, counting the current partial second, and fills the bar by the
	/// elapsed share of the full cooldown; for example, time 4500 with waveCD 10000 shows 5 and
	/// fills 0.55.
	/// </summary>
	private void ScanCountDown(long time, UILabel label)
	{
		BattleNormalSetVO vo = BattleNormalSetVODataCenter.GetTemplateVO(scaningWave);
		label.text = (time / 1000 + 1).ToString();
		scanProgress.fillAmount = 1 - time / (float)vo.waveCD;
	}

	/// <summary>
	/// Resets the scan state, shows the fight button and asks the panel to clear its scan wave.
	/// </summary>
	private void ScanOver()
	{
		fightBtn.gameObject.SetActive(true);
		scanProgress.gameObject.SetActive(false);
		scanTimeleft.gameObject.SetActive(false);

		scanObj.SetActive(false);
		scaningWave = 0;
		scaning = false;
		
		UIFbLevelPanel.instance.ClearScanWave();
	}


	/// <summary>
	/// Normal and elite modes never show the tag. In nightmare mode the first killer's name is
	/// shown, cut to half the name limit plus ".." when its MUtils.GetCharactorCount exceeds the
	/// limit; for example, a limit of 12 and a count of 15 keeps the first 6 characters.
	/// </summary>
	public void ShowFirstKill()
	{
		if (UIFbLevelPanel.isNormal || UIFbLevelPanel.isElite)
		{
			spriteFirstKill.gameObject.SetActive(false);
			labelFirstKill.text = string.Empty;
		}
		else if (waveMark != null && UIFbLevelPanel.isNightmare)
		{
			// 显示和隐藏
			if(waveMark.firstKillInfo != null)
			{
				spriteFirstKill.gameObject.SetActive(true);
				spriteFirstKill.spriteName = FIRSTKILL_ROLENAME;
				int playMaxCount = StaticDataCenter.GetConstVO().player_name_max;
				labelFirstKill.text = MUtils.GetCharactorCount(waveMark.firstKillInfo.roleName) > playMaxCount ? waveMark.firstKillInfo.roleName.Substring(0, (playMaxCount / 2)) + ".." : waveMark.firstKillInfo.roleName;
			}
			else
			{
				spriteFirstKill.gameObject.SetActive(false);
			}
			spriteFirstKill.MakePixelPerfect();
		}
	}

	/// <summary>
	/// The label text is replaced only when showing; hiding keeps the old text.
	/// </summary>
	public void ShowLevelText( bool show, string str = null )
	{
		if( show )
		{
			labelOpenLevel.text = str;
		}

		labelOpenLevel.gameObject.SetActive(show);
	}

	/// <summary>
	/// This and the two toggles below play their effect for true and stop it for false.
	/// </summary>
	public void BeSelected( bool state )
	{
		if (state)
		{
			selectEffect.Play();
		}
		else
		{
			selectEffect.Stop(false);
		}
	}

	public void NewLevel( bool state )
	{
		if (state)
		{
			newEffect.Play();
		}
		else
		{
			newEffect.Stop(false);
		}
	}

	public void CurLevel( bool state )
	{
		if (state)
		{
			curEffect.Play();
		}
		else
		{
			curEffect.Stop(false);
		}
	}
}
