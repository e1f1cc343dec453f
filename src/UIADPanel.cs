/*
 * Advertisement panel that shows a fixed texture on open and closes on a click. A click on the
 * picture first opens an external web page, then closes the panel.
 */
using UnityEngine;

public class UIADPanel : UIPanelCtrlBase
{
    public UITextureCtrl adPic;
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        if (adPic != null)
        {
            adPic.SetTexture(9600001);
        }
    }
    protected override void _OnClose()
    {
        base._OnClose();
    }

    public void OnClick()
    {
        CloseClick();
    }

    /// <summary>
    /// 图片点击，用于点击打开url
    /// </summary>
    public void OnPicClick()
    {
        Debug.Log("OnPicClick");
        Application.OpenURL("https://www.suning.com/");
        CloseClick();
    }
}
