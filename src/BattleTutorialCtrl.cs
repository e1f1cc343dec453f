/*
 * Shows the tutorial tip for the current wave and pauses the game until it is clicked away.
 * ShowTutorial looks up the wave's template, fills in the text and optional picture, shows the
 * object and calls Main.Pause. OnClick releases the texture, hides the object and calls
 * Main.Resume.
 */
using UnityEngine;

public class BattleTutorialCtrl : MonoBehaviour 
{
    public UILabel tipText;
    public UITextureCtrl tipTexture;

    public void ShowTutorial()
    {
        BattleTipsTemplateVO vo = BattleTipsTemplateVODataCenter.GetTemplateVO(Main.waveID, false);
        // With no template for the wave, nothing is shown and the game is not paused.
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
