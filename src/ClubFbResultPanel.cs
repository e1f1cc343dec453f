/*
 * Shows the win or lose result of a club battle. Opening reads the stored war-end message and
 * passes its win flag to SetData. SetData hides the titles and the OK button, then plays the
 * matching title animation, which calls ShowOKBtn when it ends. OnBtnOK returns to the club battle
 * scene and clears the stored message.
 */
using UnityEngine;

public class ClubFbResultPanel : UIPanelCtrlBase
{
    public FbJieSuanWinTitleAnimation wintitleAnimation;
    public FbJieSuanWinTitleAnimation losetitleAnimation;
    public FbJieSuanWinBtnAnimation okBtnAnimation;
    private bool isWin = false;
    /// <summary>
    /// Setting this in the Inspector replays SetData once with the current isWin, then the flag
    /// turns itself off.
    /// </summary>
    public bool test;

    private void Update()
    {
        if(test)
        {
            SetData(isWin);
            test = false;
        }
    }

    protected override void _OnOpen(params object[] obj)
    {
        GC_War_End_Msg resultInfo = ClubBattleDataCenter.warEndMsg;
        // With no message the panel stays as it was, since SetData is never reached.
        if (resultInfo == null)
        {
            Debug.LogError("account data is null");
            return;
        }

        SetData(resultInfo.win == 1);
    }

    public void SetData(bool iswin)
    {
        // Hides all three pieces first, so a replay never leaves the other title or an old OK
        // button showing.
        InitUI();
        isWin = iswin;
        ShowTitle();
    }

    public void ShowTitle()
    {     
        if (isWin)
        {
            wintitleAnimation.gameObject.SetActive(true);
            wintitleAnimation.Play(ShowOKBtn);
        }
        else
        {
            losetitleAnimation.gameObject.SetActive(true);
            losetitleAnimation.Play(ShowOKBtn);
        }
    }

    public void ShowOKBtn()
    {
        okBtnAnimation.Play(true);
    }

    private void InitUI()
    {
        wintitleAnimation.gameObject.SetActive(false);
        losetitleAnimation.gameObject.SetActive(false);
        okBtnAnimation.gameObject.SetActive(false);
    }

    public void OnBtnOK()
    {
        Main.StartClubBattleScene();
        // Clears the message after starting the scene.
        ClubBattleDataCenter.warEndMsg = null;
    }
}
