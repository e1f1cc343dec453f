using UnityEngine;

/// <summary>
/// The competition's main panel around its main field page (sign-up or bracket, with the leaders'
/// models). A page opened on top (the buff page) hides the models; ShowTop3Model redraws the main
/// field from scratch so they come back.
/// </summary>
public class CompetitionPanel : UIPanelCtrlBase
{
    public CompetitionMainFieldPage mainFieldPage;

    protected override void _OnOpen(params object[] obj)
    {
        // The bet panel's return opens this again over the page its bet button hid.
        mainFieldPage.gameObject.SetActive(true);
        mainFieldPage.OnOpen();
    }

    protected override void _OnClose()
    {
        mainFieldPage.OnClose();
    }

    public void ShowTop3Model()
    {
        mainFieldPage.OnClose();
        mainFieldPage.OnOpen();
    }
}
