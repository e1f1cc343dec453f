/*
 * Battle pause panel. Continue resumes and closes it. Restart resumes and returns to login only
 * when a current platform controller exists and the platform type is 41.
 */
using UnityEngine;
/// <summary>
/// 战斗暂停界面
/// </summary>
public class UIGamePausePanel : UIPanelCtrlBase
{
    #region Public Function

    public void OnContinueGame()
    {
        Main.Resume();
        CloseClick();
    }

    public void OnRestartGame()
    {
        Main.Resume();
        BasePlatform curPlatform = PlatformManager.GetCurrentPlatformController();
        if (null != curPlatform && PlatformManager.platformType == 41)
        {
            Main.ReturnTOLogin(false, false);
        }
    }

    #endregion
}
