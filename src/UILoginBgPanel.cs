/*
 * While open, hides the LevelInfo object, if any, and shows display model 0 with the login display
 * type. Closing shows LevelInfo again and releases the display models.
 */
using UnityEngine;
/// <summary>
/// Class UILoginBgPanel.
/// </summary>
public class UILoginBgPanel : UIPanelCtrlBase
{

	protected override void _OnOpen(params object[] obj)
	{
        if (null != LevelInfo.instance)
        {
            LevelInfo.instance.gameObject.SetActive(false);
        }

		DisplayModelManager.ShowModel(0, true, EmModelDisplayType.LoginLvBuDisplayInfo);
	}

	protected override void _OnClose()
	{
        if (null != LevelInfo.instance)
        {
            LevelInfo.instance.gameObject.SetActive(true);
        }
		DisplayModelManager.Release();
	}
}
