/*
 * Owns the scene-building UI widgets. On open it registers itself as the static instance and
 * requests NEW_FUNCTION_OPEN data with RefreshStatus as the callback, which reinitialises every
 * connector. LateUpdate moves only connectors flagged alwaysUpdatePos, while SynchronizePos moves
 * all of them on resume and on a resolution change. Pausing turns the main camera off; resuming or
 * closing turns it back on.
 */
using System.Collections.Generic;
using UnityEngine;

public class SceneUIPanel : UIPanelCtrlBase 
{
    public static SceneUIPanel instance;

    public List<SceneUIConnector> connectorList;

    public UIRedPoint[] redPointArray;

    public UILabel competition_top1_title;
    public UILabel competition_top1_name;
    Camera          sceneCamera;

    public float    focusTime = 2.0f;
    public float    focusCountdown;

    private bool    isDraged;
    public override void ClearLogicRef()
    {
        base.ClearLogicRef();
        // Once the reference is cleared, the static OnDrag returns without doing anything.
        SceneUIPanel.instance = null;
    }
    protected override void _OnOpen(params object[] obj)
    {
        instance = this;

		// Only the city or the club level manager is flagged; in any other scene neither is
		// touched.
		if(Main.IsInCity())
		{
        	LevelManagerCity.instance.isStartLevelOver = true;
		}
		else if(Main.IsInClub())
		{
			LevelManagerClub.instance.isStartLevelOver = true;
		}
		
        sceneCamera = Camera.main;
        ScreenAdaption.onScreenResolutionChanged += OnScreenResolutionChanged;
        CheckCompetitionTop1();
        focusCountdown = 0;

        DynamicDataCenter.RequestData(EmDataType.NEW_FUNCTION_OPEN, RefreshStatus, true);
    }
    
    void RefreshStatus(params object[] paras)
    {
        // While the level panel is open the whole refresh is skipped, so connector states wait for
        // a later call such as _OnResume.
        if (UIPanelManagerLocal.instance.IsPanelOpen("City/UIFbLevelPanel"))
        {
            return;
        }

        //相机有些时候会被deactive，不知道为什么，干脆在这里检测一下弄起来。
        if (sceneCamera != null)
        {
            sceneCamera.enabled = true;
 
            for(int i = 0; i < connectorList.Count; i++)
            {
                connectorList[i].InitStatus();
            }
        }
        else
        {
            Debug.LogError("sceneCamera is null");
        }
    }

    void CheckCompetitionTop1()
    {
        if (CompetitionDataCenter.topOneMsg == null)
        {
            if (competition_top1_title != null)
            {
                competition_top1_title.gameObject.SetActive(false);
            }

            if (competition_top1_name != null)
            {
                competition_top1_name.gameObject.SetActive(false);
            }
        }
        else
        {
            if(competition_top1_title != null)
            {
                competition_top1_title.gameObject.SetActive(true);
            }

            if (competition_top1_name != null)
            {
                competition_top1_name.gameObject.SetActive(true);
                competition_top1_name.text = CompetitionDataCenter.topOneMsg.topOne;
            }
        }
    }

    protected override void _OnClose()
    {
        if(sceneCamera != null)
        {
            // The camera is re-enabled on close so a pause that switched it off does not leave it
            // disabled.
            sceneCamera.enabled = true;
        }
        ScreenAdaption.onScreenResolutionChanged -= OnScreenResolutionChanged;

        DynamicDataCenter.RemoveCallBack(EmDataType.NEW_FUNCTION_OPEN, RefreshStatus);
    }

    protected override void _OnPause()
    {
        base._OnPause();

        if(sceneCamera != null)
        {
            // The scene camera stops rendering while another panel covers this one.
            sceneCamera.enabled = false;
        }
    }

    protected override void _OnResume()
    {
        base._OnResume();
        if(sceneCamera != null)
        {
            sceneCamera.enabled = true;
        }
        
        // Unlock states are re-applied before every widget is repositioned, because positions may
        // be stale after the pause.
        RefreshStatus();
		SynchronizePos();
    }
    
    public static void OnDrag(Vector3 delta)
    {
        if(SceneUIPanel.instance == null)
        {
            return ;
        }
        instance.isDraged = true;
    }

    public void UnlockBuilding( int functionID )
    {
        // Every connector with this function ID is re-evaluated, not just the first.
        foreach(SceneUIConnector c in connectorList)
        {
            if ( c.functionID == functionID )
            {
                c.SetFunctionOpenStatus();
            }
        }
    }        
    
    public SceneUIConnector GetBuilding(int functionID)
    {
        // Returns the first connector with this function ID, or null when none matches.
        foreach (SceneUIConnector c in connectorList)
        {
            if (c.functionID == functionID)
            {
                return c;
            }
        }
        return null;
    }

    void OnScreenResolutionChanged()
    {
        // A hidden panel skips the resize; it is repositioned by SynchronizePos on resume.
        if(!MUtils.IsActive(transform))
        {
            return ;
        }
        //镜头的位置发生了变化, 目前的做法是在每帧都会更新一次位置，为了避免有不稳定的节点屏蔽了这个屏幕分辨率修改后的刷新，这里强制更新一下。
        SynchronizePos();
    }
    
    public void SynchronizePos()
    {
        if (sceneCamera == null)
        {
            return;
        }
        foreach(SceneUIConnector c in connectorList)
        {
            c.CalculateScreenPos();
        }
    }

    /// <summary>
    /// LateUpdate runs after every Update in the frame, so camera moves made in Update are
    /// reflected before the widgets are placed.
    /// </summary>
    void LateUpdate()
    {
        if (sceneCamera == null)
        {
            return;
        }

        if(!MUtils.IsActive(transform))
        {
            return ;
        }

        foreach (SceneUIConnector c in connectorList)
        {
            // Connectors with the flag off keep their last position until SynchronizePos runs.
            if (c.alwaysUpdatePos)
            {
                c.CalculateScreenPos();
            }
        }
    }

}
