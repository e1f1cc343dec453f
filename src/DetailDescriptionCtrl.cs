/*
 * Underlines the localized button text at start; a click opens the global help panel with the
 * localized refund description as its argument.
 */
using UnityEngine;

public class DetailDescriptionCtrl : MonoBehaviour
{
    public UILabel lblBtnName;
    public void Start()
    {
        lblBtnName.text = "[u]" + StormLocalization.Get("Refund_BtnName") + "[/u]";
    }
    public void OnDetailBtnClick()
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", new object[] { StormLocalization.Get("Refund_DetailDescription") });
    }
}
