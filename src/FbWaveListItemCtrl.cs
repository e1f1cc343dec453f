/*
 * Fills one wave entry of a scrolling grid from its BattleNormalSetVO. It picks a boss or normal
 * icon in its unlocked or locked form, shows a star sprite for the wave's saved star count, and
 * switches to an idle look when the wave is the current hang-up wave. When the panel replays a
 * star gain, the sprite starts at the old count and the star animation is primed to move it to the
 * new count.
 */
using UnityEngine;

public class FbWaveListItemCtrl : UISuperGridItemCtrl {

	/// <summary>
	/// Indexed by star count 0 to 3.
	/// </summary>
	public static string[] starSpriteNames = { "star_000", "star_001", "star_002", "star_003" };
	public static string bossWaveLockedSpriteName = "FB_wave_boss_B";
	public static string bossWaveUnlockSpriteName = "FB_wave_boss_S";
	public static string normalWaveLockedSpriteName = "FB_wave_B";
	public static string normalWaveUnlockSpriteName = "FB_wave_S";

	public UISprite waveIconSprite;
	public UILabel waveNameLabel;
	public UISprite itemBgSprite;
	public UILabel challengeTimesLabel;
	public UISprite waveStarSprite;

	//local varaibles
	[HideInInspector]
	public BattleNormalSetVO waveTmpl;
	private UISuperGridItemInfo myData;

	public GameObject bgEnable;
	public GameObject bgDisable;

	public GameObject idleing;
	private bool isOpen;

	public UIParticleEffect unlockEffect;
	
	public override void SetInfo(UISuperGridItemInfo data)
	{
		myData = data;
		waveTmpl = data.mDataBase as BattleNormalSetVO;
		waveNameLabel.text = StormLocalization.Get (waveTmpl.levelInfoName);

		//开启条件
		if(RoleDataCenter.roleInfoData.roleWarBean.maxWave >= waveTmpl.waveID && RoleDataCenter.roleInfoData.roleInfoBean.lv >= waveTmpl.activeLevel )
		{
			// Reached waves still need to be on hook already, or the formation power must meet the
			// wave's power limit; otherwise they show as locked.
			if(RoleDataCenter.roleInfoData.roleWarBean.maxOnHookWaveId >= waveTmpl.waveID || CommonFormation.GetFormationPower("HangUpDataCenter") >= waveTmpl.powerLimit)
			{
				if(EnumCollection.IsNormalBoss(waveTmpl))
				{
					waveIconSprite.spriteName = bossWaveUnlockSpriteName;
				}
				else
				{
					waveIconSprite.spriteName = normalWaveUnlockSpriteName;
				}
				
				bgDisable.SetActive (false);
				isOpen = true;
			}
			else
			{
				if(EnumCollection.IsNormalBoss(waveTmpl))
				{
					waveIconSprite.spriteName = bossWaveLockedSpriteName;
				}
				else
				{
					waveIconSprite.spriteName = normalWaveLockedSpriteName;
				}

				bgEnable.SetActive (false);
				bgDisable.SetActive (true);
				isOpen = false;
			}
		}
		else
		{
			if(EnumCollection.IsNormalBoss(waveTmpl))
			{
				waveIconSprite.spriteName = bossWaveLockedSpriteName;
			}
			else
			{
				waveIconSprite.spriteName = normalWaveLockedSpriteName;
			}
			
			bgEnable.SetActive (false);
			bgDisable.SetActive (true);
			isOpen = false;
		}
		waveIconSprite.MakePixelPerfect();

		WaveInfo wi = BattleFieldDataCenter.GetWaveStateInfo (waveTmpl.levelID, waveTmpl.waveID);

		// A missing WaveInfo is logged and then treated as zero stars.
		if (wi == null) 
		{
			Debug.Log ("wi == null");
		}

		int star = 0;
		if(wi != null)
		{
			star = wi.star;
		}
		// Keeps the index inside the four-entry starSpriteNames.
		if (star > 3)
			star = 3;

		if (FbWaveDetailPanel.showGetMoreStarAnima && waveTmpl.waveID == BattleFieldDataCenter.getMoreStarWaveID )
		{
			// For example, star 3 with getMoreStarNum 2 starts the sprite at starSpriteNames[1],
			// and the animation moves it from 1 to 3.
			int oldstar = star - BattleFieldDataCenter.getMoreStarNum;
			FbWaveDetailPanel.instance.getMoreStarAnima.PrepairePlayA(waveStarSprite,oldstar,star);
			waveStarSprite.spriteName = starSpriteNames[oldstar];
		}
		else
		{
			waveStarSprite.spriteName = starSpriteNames[star];
		}

		// The idle entry shows the idleing object, turns both backgrounds off, and hides the stars
		// and name.
		bool idle = waveTmpl.waveID == HangUpDataCenter.getInstance().waveId;

		idleing.SetActive (idle);
		bgEnable.SetActive (!idle);
		if(idle)
		{
			bgDisable.SetActive (false);
		}

		waveStarSprite.gameObject.SetActive (!idle);
		waveNameLabel.gameObject.SetActive (!idle);

		// Plays the unlock effect only on the highest reached wave that is not yet on hook.
		if(!idle && RoleDataCenter.roleInfoData.roleWarBean.maxWave == waveTmpl.waveID && RoleDataCenter.roleInfoData.roleWarBean.maxOnHookWaveId < waveTmpl.waveID)
		{
			unlockEffect.Play();
		}
		else
		{
			unlockEffect.Stop(false);
		}
	}
	
	public override void SetSelectedState(bool tf)
	{
	}
}
