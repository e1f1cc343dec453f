/*
 * Shows a screen effect by having a dedicated camera render into a RenderTexture displayed on a
 * UITexture. The effect lasts updateDuration seconds, read from StaticDataCenter, and then the
 * panel closes itself. SetEffect maps a world position through the main camera to screen space and
 * then onto the UI camera, so an effect sits over its target. Drag handlers move an erase
 * transform under the touch and park it far away when the drag ends.
 */
using UnityEngine;

public class UIScreenEffectPanel : UIPanelCtrlBase
{
	public float updateDuration = 3f; // 默认

	public Camera effectCamera;   // 特效的摄像机，设置渲染到屏幕的特效到这个摄像机
	public UITexture uiTexture;   // UI显示摄像机对应的RenderTexture
	public Transform transEarse;  // 擦除范围

	private RenderTexture cameraRT;  // 摄像机渲染的图
	public bool updateRT;            // 是否更新RT
	public float updateTimer;

	public float uiCameraWidthOff;
	public float uiCameraHeightOff;

	public static UIScreenEffectPanel instance;

	// 界面的生命周期
	protected override void _OnOpen(params object[] obj)
	{
		// obj[0] must be an int key for StaticDataCenter.GetTime.
		updateDuration = StaticDataCenter.GetTime((int)obj[0]);
		CreateRenderTexture();
		StartRender();
	}

	protected override void _OnClose()
	{
		ClearRender();
	}

	public void CreateRenderTexture()
	{
		// The texture is built once and kept; ClearRender only releases it and StartRender creates
		// it again.
		if (cameraRT != null)
			return;

		// 创建摄像机渲染的图片	
		cameraRT = new RenderTexture(effectCamera.pixelWidth, effectCamera.pixelHeight, 0, RenderTextureFormat.Default);
		cameraRT.name = "effect";
		effectCamera.targetTexture = cameraRT;
		uiTexture.mainTexture = cameraRT;

		// 计算屏幕到UI摄像机坐标的转换
		uiCameraHeightOff = UIRoot.list[0].activeHeight * 0.5f;	// 只有宽度会缩放，所以可以以这个为固定值计算
		// Half extents of the UI from UIRoot height and screen aspect, as in the beginner guide
		// panel.
		uiCameraWidthOff = uiCameraHeightOff * Screen.width / Screen.height;
		Debug.Log(string.Format("CreateRenderTexture - {0}, {1}", uiCameraWidthOff, uiCameraHeightOff));
	}

	public void StartRender()
	{
		instance = this;

		updateRT = true;
		updateTimer = 0;
		// Create must follow CreateRenderTexture, which StartRender relies on to have made
		// cameraRT.
		cameraRT.Create();

		effectCamera.gameObject.SetActive(true);
		uiTexture.gameObject.SetActive(true);
	}

	public void ClearRender()
	{
		instance = null;
		uiTexture.gameObject.SetActive(false);
		effectCamera.gameObject.SetActive(false);
		cameraRT.Release();

		OnDragEnd();

		updateRT = false;
	}



	void Update()
	{
		if (updateRT)
		{
			updateTimer += Time.deltaTime;
			// Once the timer passes the duration, CloseClick closes the panel and ClearRender
			// stops further timing.
			if (updateTimer > updateDuration)
			{
				CloseClick();
			}
		}
	}

	public void SetEffect(Transform trans, Vector3 pos, Quaternion rot)
	{
		trans.parent = this.transform;

		// 目标点映射到UI坐标系
		Vector3 screenPos = Camera.main.WorldToScreenPoint(pos);
		// Depth is dropped so the point lands on the UI camera plane. Rotation is then taken from
		// rot and scale is reset, so the effect keeps none of its own transform.
		screenPos.z = 0;
		trans.position = UICamera.currentCamera.ScreenToWorldPoint(screenPos);
		
		trans.rotation = rot;
		trans.localScale = Vector3.one;
	}

	public void OnDragStart()
	{
		OnDrag();
		transEarse.gameObject.SetActive(true);
	}

	public void OnDrag()
	{
		Vector3 touchPos = UICamera.currentCamera.ScreenToWorldPoint(UICamera.currentTouch.pos);	// 这里和上面一样，swith方向不会影响世界坐标
		transEarse.position = touchPos;
	}

	public void OnDragEnd()
	{
		// Parked at x 10000 in local space as well as hidden.
		transEarse.localPosition = new Vector3(10000, 0, 0);
		transEarse.gameObject.SetActive(false);
	}
} // end class
