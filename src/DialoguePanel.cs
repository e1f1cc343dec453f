/*
 * Shows the current DialogueLogic dialogue one content entry at a time. On open, SetData looks up
 * the template for curContentIndex, optionally pauses the game, and turns on the display
 * controller that matches the template's dialogueType. It then reports the entry to the guide
 * logic. Each OnWordsClicked call advances the index and shows the next entry. Past
 * lastContentIndex it closes the panel, resumes the game, ends playback and reopens the city panel
 * if it was hidden. Every click also raises a DialogueFinishAWord guide event.
 */
using UnityEngine;

public class DialoguePanel : UIPanelCtrlBase
{
    public DialogueShowCtrl dialogueShowCtrl;
    public DialogueShowTipsCtrl dialogueShowTipsCtrl;
    public DialogueStorytellingCtrl storytellingCtrl;
    public DialogueShowTypeThree dialogueShowType3;
    public GameObject dialogueClickArea;

    /// <summary>
    /// Set when a word-by-word entry closed the city scene panel; reset at the start of each
    /// SetData, so it reflects the entry shown last.
    /// </summary>
    private bool isHaveBalckBgDialog = false;

    private string GuidePointStr = "FirstBattle Point: PlayerKey:{0}, DialogueID:{1}";

    protected override void _OnOpen(params object[] obj)
    {
        // With no current dialogue the panel stays open but shows nothing.
        if (DialogueLogic.curDialogue == null)
        {
            Debug.LogError("there is no dialogue to show");
            return;
        }
        SetData(DialogueLogic.curDialogue);
    }

    protected override void _OnClose()
    {
        if (dialogueShowCtrl != null)
        {
            dialogueShowCtrl.OnClose();
            dialogueShowCtrl.gameObject.SetActive(false);
        }

        dialogueShowTipsCtrl.gameObject.SetActive(false);
    }

    private void SetData(DialogueContentGroup dialogue)
    {
        isHaveBalckBgDialog = false;
        DialogueTemplateVO tmpl = DialogueLogic.GetDialogueTemplateVOByIndex(dialogue.curContentIndex);

        if (tmpl == null)
            return;

        // Pauses on every entry while pauseGame is set; the final click resumes under the same
        // flag.
        if (DialogueLogic.pauseGame == true)
        {
            Main.Pause();
        }

        // Only non-LargeTextDialog types call PlayStart. The large-text type goes to the tips
        // controller in the else branch.
        if (tmpl.dialogueType != (int)EmDialogueType.LargeTextDialog)
        {
            DialogueLogic.PlayStart();

            dialogueClickArea.SetActive(true);
            dialogueShowCtrl.gameObject.SetActive(true);
            dialogueShowTipsCtrl.gameObject.SetActive(false);
            dialogueShowType3.gameObject.SetActive(false);
            if (tmpl.dialogueType == (int)EmDialogueType.NormalDialog)
            {
                dialogueShowCtrl.OnOpen();
                dialogueClickArea.SetActive(true);
                storytellingCtrl.gameObject.SetActive(false);
                dialogueShowTipsCtrl.gameObject.SetActive(false);
                // The second argument is true for every entry but the last, e.g. indices 3 to 5
                // pass true, true, false.
                dialogueShowCtrl.SetData(tmpl, dialogue.curContentIndex != dialogue.lastContentIndex, false);
            }
            else if (tmpl.dialogueType == (int)EmDialogueType.WordByWordDialog)
            {
                dialogueShowCtrl.OnOpen();
                dialogueClickArea.SetActive(false);
                dialogueShowCtrl.gameObject.SetActive(false);
                storytellingCtrl.gameObject.SetActive(true);
                dialogueShowTipsCtrl.gameObject.SetActive(false);
                dialogueShowType3.gameObject.SetActive(false);
                // In the city the scene panel is closed behind the storytelling view and flagged
                // for reopening when the dialogue ends.
                if (Main.curState == GameState.GS_CITY)
                {
                    isHaveBalckBgDialog = true;
                    UIPanelManagerLocal.instance.ClosePanel("City/SceneUIPanelCity", false);
                }
                storytellingCtrl.Show(tmpl);
            }
            // 服务器兼容客户端的临时方案
            else if (tmpl.dialogueType == (int)EmDialogueType.ShakingMiddleTextShawDialogNoBg)
            {
                // The tips controller is reset before new tips are set, so nothing from an earlier
                // entry remains.
                dialogueShowCtrl.gameObject.SetActive(false);
                storytellingCtrl.gameObject.SetActive(false);
                dialogueShowTipsCtrl.gameObject.SetActive(true);
                dialogueShowType3.gameObject.SetActive(false);
                dialogueShowTipsCtrl.ResetUI();
                dialogueShowTipsCtrl.SetTips(tmpl);
            }
            else if ( tmpl.dialogueType == (int)EmDialogueType.MiddleTextShawDialogWithoutBg)
            {
                dialogueShowCtrl.gameObject.SetActive(false);
                storytellingCtrl.gameObject.SetActive(false);
                dialogueShowTipsCtrl.gameObject.SetActive(false);
                dialogueShowType3.gameObject.SetActive(true);
                dialogueShowType3.SetTips(tmpl);
            }
        }
        else // 剧情类型
        {
            storytellingCtrl.gameObject.SetActive(false);

            dialogueClickArea.SetActive(false);
            dialogueShowTipsCtrl.gameObject.SetActive(true);
            dialogueShowCtrl.gameObject.SetActive(false);

            dialogueShowTipsCtrl.SetTips(tmpl);
        }

        // Reported as ID times 10000, e.g. template 12 becomes 120000.
        CheckGuidePoint(tmpl.ID * 10000);
    }


    private void CheckGuidePoint(int dialogID)
    {
        BeginnersGuideLogic.SendMinoLorLogNewWarDialog(dialogID);
    }

    public void OnWordsClicked()
    {
        DialogueContentGroup dialogue = DialogueLogic.curDialogue;
        if (dialogue == null)
        {
            return;
        }
        // Computed before the index moves, so it identifies the step just clicked, e.g. dialogueID
        // 7 and curStep 3 give 703.
        int dialoguePoint = dialogue.dialogueID * 100 + dialogue.curStep;
        dialogue.curContentIndex++;
        // Another entry remains, so it is shown. Otherwise the dialogue is wrapped up in this
        // order: close, resume, PlayEnd, restore the city panel.
        if (dialogue.curContentIndex <= dialogue.lastContentIndex)
        {
            SetData(dialogue);
        }
        else
        {
            CloseClick();

            if (DialogueLogic.pauseGame == true)
            {
                Main.Resume();
            }
            DialogueLogic.PlayEnd(true);
            if (isHaveBalckBgDialog)
            {
                UIPanelManagerLocal.instance.OpenPanel("City/SceneUIPanelCity");
            }
        }
        // Raised on every click, including the last one, after any closing work.
        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.DialogueFinishAWord, dialoguePoint);
    }
} // end class
