/*
 * Shows a sequence of activity pictures one at a time and then hands over to the daily sign-in
 * panel. Opening loads the ordered list and shows entry 0, and each button click moves currentPage
 * on by one.
 */
using UnityEngine;
using System.Collections.Generic;

public class AdvActivityPanel : UIPanelCtrlBase
{
    public UITextureCtrl textureCtr;
    public UIEventListener btnShow;

    private int currentPage;
    private List<AdvFigureBean> currentTextureList = new List<AdvFigureBean>();

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        currentTextureList = ActivitydataCenter.GetTextIdByOrder();
        currentPage = 0;
        // The list must hold at least one entry here, because index 0 is read without a check.
        textureCtr.SetTexture(currentTextureList[currentPage].picId);
        btnShow.onClick = GetNextTexture;
    }

    private void GetNextTexture(GameObject go)
    {
        currentPage++;
        if (currentTextureList.Count > currentPage)
        {
            textureCtr.SetTexture(currentTextureList[currentPage].picId);
        }
        else
        {
            // Past the last picture the panel closes. The sign-in panel opens only if today's
            // sign-in is not done and sign-in data has been loaded.
            CloseClick();
            if (!SignInLogic.IsTodaySignIned())
            {
                if (SignInLogic.signInDataList.Count == 0)
                    return;
                UIPanelManagerLocal.instance.OpenPanelIndependent("City/SignInPanel");
            }
        }
    }
    protected override void _OnClose()
    {
        base._OnClose();
    }
}
