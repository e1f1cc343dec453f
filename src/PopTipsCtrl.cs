/*
 * A pop-up notice that scales in from zero over half a second, shows its text with optional NGUI
 * colour markup, and deactivates itself two seconds after Init; FlowTextData pairs such a text
 * with its colour.
 */
using UnityEngine;

public class FlowTextData
{
    public string text;
    public string color;

    public FlowTextData(string a, string b)
    {
        text = a;
        color = b;
    }
}

/// <summary>
/// 注释：跟据prefab自定义实列对象 ：Init 方法 需要显示的文本 对应的颜色 ，锚点
/// </summary>
public class PopTipsCtrl : MonoBehaviour
{
    private float flowTime = 0.5f;
    private float stateTime = 2f;//两秒后自动消失
    public UILabel noticeST;
    public bool isActived;

    /// <summary>
    /// A null or empty colour leaves the text plain, while a colour such as "ff0000" wraps it as
    /// "[ff0000]text[-]".
    /// </summary>
    public void Init(string notice, string color, Vector3 startlocal)
    {
        this.isActived = true;
        this.gameObject.SetActive(true);
        this.gameObject.transform.localPosition = startlocal;
        this.gameObject.transform.localScale = Vector3.zero;
        TweenScale.Begin(this.gameObject, this.flowTime, Vector3.one);
        if (null != noticeST)
        {
            if (color == null)
            {
                noticeST.text = notice;
            }
            else
            {
                //控制高亮颜色 （查阅NGUI）
                string color_start = string.Empty;
                string color_end = string.Empty;
                if (!string.IsNullOrEmpty(color))
                {
                    color_start = "[" + color + "]";
                    color_end = "[-]";
                }
                noticeST.text = color_start + notice + color_end;
            }
        }
        // The hide is scheduled stateTime seconds after Init, so the scale-in counts toward the
        // two seconds.
        Invoke("HideAffer", this.stateTime);
    }

    private void HideAffer()
    {
        this.gameObject.SetActive(false);
    }
}
