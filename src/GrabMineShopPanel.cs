/*
 * Opens and closes the mine shop by passing the open arguments to its shop tab and closing the tab
 * with the panel; each role texture that is assigned gets the same fixed texture id.
 */
using UnityEngine;

public class GrabMineShopPanel : UIPanelCtrlBase
{

    public UIShopTab tab1;
    public UITextureCtrl roleImage;
    public UITextureCtrl roleImage_Gray;
    private void Start()
    {
    }

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        tab1.OnOpen(obj);

        if (roleImage != null)
            roleImage.SetTexture(9000046);
        if (roleImage_Gray != null)
            roleImage_Gray.SetTexture(9000046);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        tab1.OnClose();
    }
}
