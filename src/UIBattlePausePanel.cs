/*
 * Pause menu for a battle: opening it syncs the music and sound toggles with AudioMgr, and closing
 * it resumes Main. Restart is gated by stamina, and leaving goes to the elite copy scene or the
 * city depending on the battle type.
 */
using UnityEngine;

public class UIBattlePausePanel : UIPanelCtrlBase
{
	public GameObject musicOnMark;

	public GameObject soundOnMark;

	protected override void _OnOpen(params object[] obj)
	{
		this.SetMusicBtn(AudioMgr.GetMusicOnOff);
		this.SetSoundBtn(AudioMgr.GetVoiceOnOff);
	}

	protected override void _OnClose()
	{
		Main.Resume();
	}

	private void SetMusicBtn(bool on)
	{
		TweenScale tweenScale = this.musicOnMark.GetComponent<TweenScale>();
		TweenAlpha tweenAlpha = this.musicOnMark.GetComponent<TweenAlpha>();
		// The mark plays forward to show on and in reverse to show off, and the sound toggle below
		// follows the same pattern.
		if (on)
		{
			tweenScale.PlayForward();
			tweenAlpha.PlayForward();
		}
		else
		{
			tweenScale.PlayReverse();
			tweenAlpha.PlayReverse();
		}
	}

	private void SetSoundBtn(bool on)
	{
		TweenScale tweenScale = this.soundOnMark.GetComponent<TweenScale>();
		TweenAlpha tweenAlpha = this.soundOnMark.GetComponent<TweenAlpha>();
		if (on)
		{
			tweenScale.PlayForward();
			tweenAlpha.PlayForward();
		}
		else
		{
			tweenScale.PlayReverse();
			tweenAlpha.PlayReverse();
		}
	}

	public void OnMusicBtnClicked()
	{
		// Flips the setting, then reads it back to drive the mark.
		AudioMgr.SetMusicOnOff(!AudioMgr.GetMusicOnOff);
		this.SetMusicBtn(AudioMgr.GetMusicOnOff);
	}

	public void OnSoundBtnClicked()
	{
		AudioMgr.SetVoiceOnOff(!AudioMgr.GetVoiceOnOff);
		this.SetSoundBtn(AudioMgr.GetVoiceOnOff);
	}

	public void OnRestartGame()
	{
		BattleNormalSetVO templateVO = BattleNormalSetVODataCenter.GetTemplateVO(Main.waveID, true);
		// Requires at least half the wave's power cost, halved by the right shift: powerCast 12
		// needs 6, so a stamina of 5 opens the stamina purchase panel instead of restarting.
		if (RoleDataCenter.strengthEnergyInfo.physical < templateVO.powerCast >> 1)
		{
			UIPanelManagerGlobal.instance.OpenPanel("City/StrengthEnergyBuyPanel", new object[]
			{
				5
			});
		}
		else
		{
			Main.Resume();
			LevelManagerBattle.instance.Restart();
		}
	}

	public void OnBackMainCity()
	{
		Main.Resume();
		EffectPoolManager.StopAllEffect();
		LevelManagerBattle.instance.StopLevel();
		// Elite battles return to the elite copy scene, and every other battle type goes to the
		// city.
		if (Main.battleType == BattleType.ELITE_BATTLE)
		{
			Main.StartEliteCopyScene();
		}
		else
		{
			Main.StartCityScene();
		}
	}

	public void OnClick()
	{
		base.CloseClick();
	}
}
