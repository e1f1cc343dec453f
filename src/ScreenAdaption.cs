/*
 * Fits a Unity camera's orthographic size and position to the screen according to a scene type,
 * and refits whenever the screen size differs from the last one seen. Start records the camera's
 * initial local position as the background centre and may replace the shared static perfect width
 * and height with the level's background size. Each Update advances an optional zoom animation
 * from start focus to end focus, then runs the screen fit with the focus temporarily set to the
 * end value. Subscribers to the static callback are notified after each refit.
 */
using UnityEngine;

public class ScreenAdaption : MonoBehaviour
{
    public delegate void OnScreenResolutionChanged();
    public bool executeInEditMode = false;
    public bool interCameraPos;
    public Vector3 cameraPos16v9;

    /// <summary>
    /// Static, so shared by every instance; Start overwrites both when a level background is wider
    /// than 1.
    /// </summary>
    public static float perfectHeight = 1536f;
    public static float perfectWidth = 2048f;
    public EmSceneType sceneType = EmSceneType.PVEBattle;
    /// <summary>
    /// These start at zero, so the first Update refits for any nonzero screen size.
    /// </summary>
    int lastWidth;
    int lastHeigth;
    Camera myCamera;

    [HideInInspector]
    public Vector3 cameraBgCenterPos;

    //城市正交相机高度
    public const float MAIN_CITY_CAMERA_HEIGHT = 960 * 2.25f / 2;
    //俱乐部正交相机宽度
	public const float MAIN_CLUB_CAMERA_WIDTH = 512 * 2;

    public static OnScreenResolutionChanged onScreenResolutionChanged;

    [Range(0f, 1f)]
    public float startCameraFocus = 1;
    [Range(0f, 1f)]
    public float endCameraFocus = 1;
    //当前聚焦位置
    private float curFocus = 1;

    //聚焦动画时间
    public const float focusAnimaDuration = 1f;
    //是否播放聚焦动画
    private bool isPlayFocusAnima = false;
    //聚焦动画计时器
    private float focusAnimaTimer;

    void Start()
    {
        //在游戏中，根据状态设置聚焦
        if (Main.curState < GameState.GS_CITY)
            curFocus = startCameraFocus;
        else{
            curFocus = endCameraFocus;
        }

        myCamera = gameObject.GetComponent<Camera>();
        myCamera.farClipPlane = 5000;

        //给主相机调整绘制的层级
        myCamera.cullingMask |= 1 << LayerMask.NameToLayer("FadeGUI");

        // Captured before any fit moves the camera; later fits offset from this point.
        cameraBgCenterPos = myCamera.transform.localPosition;


        //根据关卡系统的背景设置对应背景的大小
        LevelInfo levelInfo = LevelInfo.GetInstance();
        if (levelInfo != null)
        {
            // Only the width is checked; the height is taken unchecked.
            if (levelInfo.backgroundSize.x > 1)
            {
                perfectWidth = levelInfo.backgroundSize.x;
                perfectHeight = levelInfo.backgroundSize.y;
            }
        }
    }

    void Update()
    {
        Update_FocusAnima();

        float camreaFocus = curFocus;
        curFocus = endCameraFocus; 
        AdaptToCurrentScreen();
        curFocus = camreaFocus; 

        // 只有在主城界面的时候才会有这个需求
        if (sceneType == EmSceneType.MainCity)
        {
            SetCityCameraOrthographicSize(Screen.height, Screen.width);
        }


    }

    //更新聚焦动画
    void Update_FocusAnima()
    {

        if (isPlayFocusAnima)
        {
            // Each frame adds at most 0.04 s, so with a 1 s duration the animation lasts at least
            // 25 frames.
            focusAnimaTimer += Time.deltaTime > 0.04f ? 0.04f : Time.deltaTime;
            float animaFactor = 1f;
            if (focusAnimaTimer < focusAnimaDuration)
            {
                animaFactor = focusAnimaTimer / focusAnimaDuration;
            }

            // Example: start 0.5, end 1, timer 0.25 gives 0.625.
            curFocus = this.startCameraFocus + (this.endCameraFocus - this.startCameraFocus) * animaFactor;

            if (focusAnimaTimer >= focusAnimaDuration)
            {
                isPlayFocusAnima = false;
            }
            SetCityCameraOrthographicSize(Screen.height, Screen.width);
        }
    }

    void AdaptToCurrentScreen()
    {
        if (lastWidth != Screen.width || lastHeigth != Screen.height)
        {
            if (interCameraPos)
            {
                // Lerp weight is (ratio - 4/3) / (16/9 - 4/3); a 3:2 screen gives 0.375, and
                // Vector3.Lerp clamps the weight to the range 0 to 1.
                float screenRatio = Screen.width / (float)Screen.height;
                myCamera.transform.localPosition
                    = Vector3.Lerp(cameraBgCenterPos, cameraPos16v9, ((screenRatio - 4f / 3f) / (16f / 9f - 4f / 3f)));
            }
            else if (sceneType != EmSceneType.PvpPlayer)
            {
                myCamera.transform.localPosition = cameraBgCenterPos;
            }

            AdaptToResolution(Screen.width, Screen.height);

            lastWidth = Screen.width;
            lastHeigth = Screen.height;

			if (onScreenResolutionChanged != null)
				onScreenResolutionChanged ();
        }
    }

    void AdaptToResolution(int screenWidth, int screenHeight)
    {
        if (sceneType == EmSceneType.PVEBattle)
        {
            // Uses startCameraFocus, not the animated focus.
            myCamera.orthographicSize = ScreenAdaption.perfectHeight * 0.5f * startCameraFocus;
        }
        else if (sceneType == EmSceneType.MainCity)
        {
            SetCityCameraOrthographicSize(screenHeight, screenWidth);
            // Lowering the camera by half the perfect height minus the size keeps the view's
            // bottom edge on the background's bottom edge.
            float cameraDownValue = ScreenAdaption.perfectHeight * 0.5f - myCamera.orthographicSize;
            Vector3 cameraPos = myCamera.transform.position;
            cameraPos.y = cameraBgCenterPos.y - cameraDownValue;
            myCamera.transform.position = cameraPos;
        }
        else if (sceneType == EmSceneType.Club)
        {            
            SetClubCameraOrthographicSize(screenHeight, screenWidth);
        }
        else if (sceneType == EmSceneType.PVPBattle)
        {
            // Gives a view exactly perfectWidth wide; with a width of 2048 on a 1920x1080 screen
            // the size is 576.
            myCamera.orthographicSize = screenHeight / (float)screenWidth * perfectWidth * 0.5f;
        }
        else if (sceneType == EmSceneType.PvpPlayer)
        {
            return;
        }
        else if (sceneType == EmSceneType.Login)
        {
            myCamera.orthographicSize = (perfectWidth / screenWidth * screenHeight) * 0.5f;
            float tempValue = ScreenAdaption.perfectHeight * 0.5f - myCamera.orthographicSize;
            Vector3 originPos = myCamera.transform.localPosition;
            originPos.y = cameraBgCenterPos.y - tempValue;
            myCamera.transform.localPosition = originPos;
        }
        else if (sceneType == EmSceneType.NoBlack)
        {
            // A screen narrower than the perfect ratio fits the full height (768 for the
            // defaults); a wider one fits the width, e.g. 576 at 1920x1080, and is then lowered by
            // 192 to keep the bottom aligned.
            if (screenWidth / (float)screenHeight < perfectWidth / perfectHeight)
            {
                myCamera.orthographicSize = perfectHeight * 0.5f;
            }
            else
                myCamera.orthographicSize = perfectWidth * screenHeight / screenWidth * 0.5f;
            float tempValue = ScreenAdaption.perfectHeight * 0.5f - myCamera.orthographicSize;
            Vector3 originPos = myCamera.transform.localPosition;
            originPos.y = cameraBgCenterPos.y - tempValue;
            myCamera.transform.localPosition = originPos;
        }      
    }


    void SetCityCameraOrthographicSize(float screenHeight, float screenWidth)
    {
        myCamera.orthographicSize = MAIN_CITY_CAMERA_HEIGHT * 0.5f * curFocus;

    }

    //俱乐部的背景相机高度大小随着屏幕发生改变
    void SetClubCameraOrthographicSize(float screenHeight, float screenWidth)
    {
        // Gives a view 1024 units wide at any aspect ratio.
        myCamera.orthographicSize = MAIN_CLUB_CAMERA_WIDTH * 0.5f * screenHeight / screenWidth;
    }

    //播放聚焦动画
    public void PlayFocusAnimation()
    {
        // Restarts from the start focus even if an animation is already running.
        isPlayFocusAnima = true;
        curFocus = this.startCameraFocus;
        focusAnimaTimer = 0;
    }
}
