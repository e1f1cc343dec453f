/*
 * Sets the target frame rate to 100 on wake and records the real start time. While run is true, it
 * draws the m_FPS value as a 50-point white label.
 */
using UnityEngine;

public class FPSTest : MonoBehaviour
{
    public UILabel fpsLabel;
    private float m_UpdateShowDeltaTime = 0.3f;//更新帧率的时间间隔
    private float m_LastUpdateShowTime = 0f;    //上一次更新帧率的时间
    int m_FrameUpdate = 0;//更新帧率的计算帧数
    float m_FPS = 0;

    void Awake()
    {
        Application.targetFrameRate = 100;
    }

    void Start()
    {
        m_LastUpdateShowTime = Time.realtimeSinceStartup;
    }

    void Update()
    {
    }

    float switchTimer = 0;
    bool press = false;
    bool run = false;

    void OnGUI()
    {
        if (run)
        {
            GUIStyle style = new GUIStyle();
            style.fontSize = 50;
            style.normal.textColor = Color.white;
            // The label's left edge, not its centre, sits at half the screen width.
            GUI.Label(new Rect(Screen.width / 2, 0, 300, 300), "FPS: " + m_FPS, style);
        }
    }
}
