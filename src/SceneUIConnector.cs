/*
 * Places a UI widget over a scene building and shows or hides it by feature-unlock state.
 * InitStatus finds the floor mark by markId and takes the IrregularObject on it. It then fetches
 * the UI and main cameras, positions the widget and applies the unlock state. CalculateScreenPos
 * uses those cameras, so InitStatus must run first.
 */
using UnityEngine;

public class SceneUIConnector : MonoBehaviour 
{
    public int               markId;          //与场景地板上的UIPosMaker上的mark对应。
    public int               functionID;      //对应的功能开放ID
    
    public GameObject        uiGroup;         //当对应的建筑显示时显示，关闭时关闭。
    
	public Transform		 effectPos;		  //特效显示的节点
	
    public bool              alwaysUpdatePos; //对于不固定的建筑可能需要每帧更新一下，对于稳定的建筑可以置为false。
    
    private SceneUIPosMark          scenePosMark;
    private Camera                  uiCamera;
    private Camera                  sceneCamera;
    private IrregularObject    sceneObject;

    /// <summary>
    /// 初始化这个场景UI挂件的状态。
    /// </summary>
    public void InitStatus()
    {
        // The mark is looked up once and cached. If the lookup fails, nothing else is set, so
        // CalculateScreenPos later exits early on the null mark.
        if(scenePosMark == null)
        {
            scenePosMark = LevelInfo.instance.GetSceneUIPosMark(markId);
            if (scenePosMark == null)
            {
                Debug.LogError("Did not find SceneUIMark id = " + markId);
                return;
            }
        }

        if (sceneObject == null)
        {
            sceneObject = scenePosMark.GetComponent<IrregularObject>();
        }

        // Both cameras are fetched again on every call, so a replaced main camera is picked up on
        // the next refresh.
        uiCamera = UIPanelManagerLocal.instance.GetUICamera();
        sceneCamera = Camera.main;

        CalculateScreenPos();
        SetFunctionOpenStatus();
    }

    /// <summary>
    /// 根据功能开放的状态设置UI和场景对象的状态
    /// </summary>
    public void SetFunctionOpenStatus()
    {
		// A GM switch-off takes priority over the role's own unlock state.
		if(FunctionOpenMgr.CheckFunctionOffByGM(functionID))
		{
			bool enableState = false;
			SetFunctionOpenStatus(enableState);
		}
		else
		{
	        bool enableState = RoleDataCenter.IsFunctionOpened(functionID);
	        SetFunctionOpenStatus(enableState);
		}
    }

    public void SetFunctionOpenStatus(bool enableState )
    {
		if(null != uiGroup)
        {
	        uiGroup.SetActive(enableState);
        }       
		
		if (null != sceneObject)
        {
            // The lock flag is the inverse of the open state: an open function unlocks the
            // building and a closed one locks it.
            sceneObject.SetLockStatus(!enableState);
        }
    }


    /// <summary>
    /// 这个方法计算当前建筑对应的UI挂件的屏幕位置。
    /// </summary>
    public void CalculateScreenPos()
    {
        if(scenePosMark == null)
        {
            return ;
        }

        Vector3 screenPos = sceneCamera.WorldToScreenPoint(scenePosMark.transform.position);
		// Depth is dropped so the scene camera's distance is not carried into the UI camera's
		// unprojection; only screen x and y decide where the widget lands.
		screenPos.z = 0;
        this.transform.position = uiCamera.ScreenToWorldPoint(screenPos);
    }
}
