using UnityEngine;

/// <summary>
/// The ornament grab panel (City/OrnamentPickPanel): the fragment page (suiPianPanel) where a
/// fragment to grab is picked, and the player page (pickChoosePlayerPanel) listing whom to grab it
/// from. Opened with true after a grab that brought no fragment, it goes straight back to the
/// player page of the same fragment.
/// </summary>
public class UIOrnamentPickPanel : UIPanelCtrlBase
{
    public UIOrnamentPickSuiPianPanel suiPianPanel;
    public UIOrnamentPickChoosePlayerPanel pickChoosePlayerPanel;

    protected override void _OnOpen(params object[] obj)
    {
        bool backToPlayers = obj != null && obj.Length > 0 && obj[0] is bool && (bool)obj[0];
        if (backToPlayers && OrnamentDataCenter.curQiangDuoSPItemVO != null)
        {
            ShowChoosePlayer(OrnamentDataCenter.curQiangDuoSPItemVO);
        }
        else
        {
            pickChoosePlayerPanel.Close();
            suiPianPanel.Open(this);
        }
    }

    protected override void _OnClose()
    {
        UIOrnamentPickSuiPianPanel.StopAutoGrab();
        pickChoosePlayerPanel.Close();
        suiPianPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Makes chip the grab target and lists the players holding it.
    /// </summary>
    public void ShowChoosePlayer(OrnamentsTemplateVO chip)
    {
        OrnamentDataCenter.curQiangDuoSPItemVO = chip;
        suiPianPanel.gameObject.SetActive(false);
        pickChoosePlayerPanel.Open(this, chip);
    }

    /// <summary>
    /// Back from the player page to the fragment page.
    /// </summary>
    public void ShowSuiPian()
    {
        pickChoosePlayerPanel.Close();
        suiPianPanel.Open(this);
    }
}
