/*
 * Shows a contest buff's image on this object's UIImageCtrl and, when clicked, opens a tips panel
 * with that buff's description. SetBuffInfo stores the buff id that the click handler later uses.
 */
using UnityEngine;

public class CompetitionBuffIconCtrl : MonoBehaviour {
    private UIImageCtrl _icon;
    /// <summary>
    /// Looks up the UIImageCtrl on the same GameObject on first use and caches it.
    /// </summary>
    private UIImageCtrl icon
    {
        get
        {
            if (null == _icon)
            {
                _icon = gameObject.GetComponent<UIImageCtrl>();
            }

            return _icon;
        }
    }
    private int buffID;
   
    public void SetBuffInfo(int p_buffID)
    {
        buffID = p_buffID;
        CompetitionBuffTemplateVO vo = CompetitionBuffTemplateVODataCenter.GetTemplateVO(buffID, true);
        // If no template matches, the id is still stored but the image is left unchanged.
        if (vo != null)
        {
            icon.SetImage(vo.buffImageID);
        }
    }

    void OnClick()
    {
        string tips = CompetitionDataCenter.GetBuffTips(buffID);
        UIItemDetailTipsPanel panel = UIPanelManagerGlobal.instance.OpenPanel("Global/ItemDetailTipsPanel") as UIItemDetailTipsPanel;
        // The tips panel gets an empty title, the buff tips as its body, and this transform as its
        // anchor.
        panel.SetContent(string.Empty, tips, transform,false);
    }
}
