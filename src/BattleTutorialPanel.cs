/*
 * Panel version of the wave tutorial tip. Opening it looks up the current wave's template, fills
 * in the text and optional picture, and pauses the game. A click hides it, releases the texture
 * and resumes the game.
 */
using UnityEngine;

public class BattleTutorialPanel : UIPanelCtrlBase
{
    public UILabel tipText;
    public UITextureCtrl tipTexture;

    protected override void _OnOpen(params object[] obj)
    {
        ShowTutorial();
	}

    /// <summary>
    /// Pausing the panel goes through the same path as a click, so the tip is dismissed and
    /// Main.Resume is called.
    /// </summary>
    protected override void _OnPause()
    {
        OnClick();
    }

    public void ShowTutorial()
    {
        BattleTipsTemplateVO vo = BattleTipsTemplateVODataCenter.GetTemplateVO(Main.waveID, false);
        // Returns before Main.Pause when the wave has no template, so opening the panel then
        // leaves the game running.
        if (vo == null)
            return;

        tipText.text = StormLocalization.Get(vo.tipsID);
        if (tipTexture != null)
            tipTexture.SetTexture(vo.pictureID);
        gameObject.SetActive(true);
        Main.Pause();
    }

    public void OnClick()
    {
        if (tipTexture != null)
            tipTexture.ReleaseTexture();
        gameObject.SetActive(false);
        Main.Resume();
    }
}
