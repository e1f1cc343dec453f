/*
 * Popup that reuses a UIShareFundItem on its own game object to show one share entry; SetInfo
 * needs that component present, and a click closes the popup.
 */
using UnityEngine;

public class UIShareJumpPanel : UIPanelCtrlBase {
    public UIShareJumpPanel() {

    }

    protected override void _OnOpen(params object[] obj) {
        base._OnOpen(obj);

    }

    protected override void _OnClose() {
        base._OnClose();
    }

    public void SetInfo(Share share) {
        UIShareFundItem fundItem = base.gameObject.GetComponent<UIShareFundItem>();
        fundItem.SetData(share);
    }

    public void OnClick() {
        CloseClick();
    }
}
