/*
 * Shows one dialogue entry: it localizes the text, puts the player's name in place of bracket
 * tags, lays out the speaker by `speakerPhotoID` and restarts the typewriter. It then turns taps
 * and choice buttons into actions. `SetData` stores the template in `dlgTmpl`, which the choice
 * and tap handlers read; until a template is stored they do nothing. A choice decodes a packed
 * code and calls `DialogueLogic` to chain to another dialogue, start a wave or end the dialogue. A
 * tap first completes the typing, then advances through `dialoguePanel` unless the entry offers
 * choices.
 */
using UnityEngine;

public class DialogueShowCtrl : MonoBehaviour {

    public const int ALIGNMENT_LEFT = 0;
    public const int ALIGNMENT_RIGHT = 1;
    public const int ALIGNMENT_CENTER = 2;

    public UILabel labelSpeakNameL;     //说话人名称文本控件
    public ExpressionAndTextCtrl expressWords;
    public TypewriterEffectEx writerCtrl;
    public UILabel labelSpeakContent;     //说话内容文本控件
    public GameObject leftSpeaker;
    public UIImageCtrl speakerImageCtrl;
    public DialoguePanel dialoguePanel;
    public GameObject bgObjs;
    DialogueTemplateVO dlgTmpl;

    public void OnOpen()
    {
        leftSpeaker.gameObject.SetActive(false);
        speakerImageCtrl.gameObject.SetActive(false);
        labelSpeakNameL.gameObject.SetActive(false);
    }

    public void OnClose()
    {
        leftSpeaker.gameObject.SetActive(false);
        speakerImageCtrl.uiSprite.atlas = null;
        speakerImageCtrl.gameObject.SetActive(false);
        labelSpeakNameL.gameObject.SetActive(false);
    }

    /// <summary>
    /// A null `tmpl` returns before storing, so the previous template stays current. With
    /// `juestSetData` true the template is stored but the UI is left as it is.
    /// </summary>
    public void SetData(DialogueTemplateVO tmpl, bool _isLast, bool juestSetData = false)
    {
        if (tmpl == null)
            return;

        dlgTmpl = tmpl;

        if (juestSetData)
            return;

        labelSpeakNameL.gameObject.SetActive(false);
        labelSpeakNameL.text = string.Empty;
        labelSpeakContent.text = string.Empty;

        string strDesc = StormLocalization.Get(tmpl.textID);
        labelSpeakContent.text = RegexReplaceText(strDesc);

        // `speakerPhotoID` 0 shows the left speaker and the name label. 1 hides every speaker
        // element. Any other value is used as an image id for `speakerImageCtrl`.
        if (dlgTmpl.speakerPhotoID == 0)
        {
            leftSpeaker.gameObject.SetActive(true);
            speakerImageCtrl.gameObject.SetActive(false);
            labelSpeakNameL.gameObject.SetActive(true);
        }
        else if (dlgTmpl.speakerPhotoID == 1)
        {
            leftSpeaker.gameObject.SetActive(false);
            speakerImageCtrl.gameObject.SetActive(false);
            labelSpeakNameL.gameObject.SetActive(false);
        }
        else
        {
            speakerImageCtrl.uiSprite.atlas = null;
            speakerImageCtrl.SetImage(dlgTmpl.speakerPhotoID);
            // Resizes the sprite to the native size of the newly set image.
            speakerImageCtrl.uiSprite.MakePixelPerfect();

            leftSpeaker.gameObject.SetActive(false);
            speakerImageCtrl.gameObject.SetActive(true);
            labelSpeakNameL.gameObject.SetActive(true);
        }

        // The name text is set in all three layouts, even when its label is hidden. `isOmit` true
        // shortens a long player name.
        labelSpeakNameL.text = RegexReplaceText(StormLocalization.Get(dlgTmpl.speakerNameID), true);

        // Restarts typing so the new content types out from its first character.
        writerCtrl.ResetToBeginning();
    }

    /// <summary>
    /// The input is looked up again through `StormLocalization.Get`. Then every single word
    /// character in square brackets, such as "[n]", becomes the player name wrapped in the
    /// "[0eed00]…[-]" colour markup. With `isOmit` true, a name longer than four characters is cut,
    /// e.g. "Alexander" becomes "Alex...".
    /// </summary>
    private string RegexReplaceText(string tempText, bool isOmit = false)
    {
        string pat = @"\[\w\]";
        string name = RoleDataCenter.roleInfoData.roleInfoBean.name;

        if (isOmit && name.Length > 4)
        {
            name = name.Substring(0, 4) + "...";
        }

        string result = System.Text.RegularExpressions.Regex.Replace(StormLocalization.Get(tempText), pat, "[0eed00]" + name + "[-]");

        return result;
    }

    public void OnChoiceAClicked()
    {
        DealWithChoice(1);
    }

    public void OnChoiceBClicked()
    {
        DealWithChoice(2);
    }

    public void OnChoiceCClicked()
    {
        DealWithChoice(3);
    }

    /// <summary>
    /// Each choice value packs type × 10000 + argument, e.g. 20123 gives type 2 and argument 123.
    /// An `n` outside 1..3 leaves both at 0.
    /// </summary>
    void DealWithChoice(int n)
    {
        if (dlgTmpl == null)
            return;

        int actionType = 0;
        int actionArg = 0;
        if (n == 1)
        {
            actionType = dlgTmpl.choiceA / 10000;
            actionArg = dlgTmpl.choiceA % 10000;
        }
        else if (n == 2)
        {
            actionType = dlgTmpl.choiceB / 10000;
            actionArg = dlgTmpl.choiceB % 10000;
        }
        else if (n == 3)
        {
            actionType = dlgTmpl.choiceC / 10000;
            actionArg = dlgTmpl.choiceC % 10000;
        }

        DialogueContentGroup curGroup = DialogueLogic.curDialogue;
        // The guide event fires before the action runs, keyed as dialogueID × 10000 + curStep,
        // e.g. dialogue 12 at step 3 gives 120003.
        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.DialogueFinishAWord, curGroup.dialogueID * 10000 + curGroup.curStep);

        switch ((EmDialogueChoiceType)actionType)
        {
            case EmDialogueChoiceType.otherDlg:
                // The current dialogue is closed with false before the target dialogue plays, and
                // the existing end callback is reused.
                DialogueLogic.FinishDialogImmediatly(false);
                DialogueLogic.PlayDialog(actionArg, Main.IsInBattle(), DialogueLogic.playEndCallback);
                break;
            case EmDialogueChoiceType.enterWave:
                // `waveID` is recorded before the wave-start message is sent and the dialogue is
                // closed.
                Main.waveID = actionArg;
                WarCGMessage.CG_War_Start(0, actionArg, 1, true);
                DialogueLogic.FinishDialogImmediatly(true);
                break;
            case EmDialogueChoiceType.finishCurDlg:
                DialogueLogic.FinishDialogImmediatly(true);
                break;
        }
    }

    /// <summary>
    /// 点击屏幕时，让文字快速显示
    /// </summary>
    public void OnWordsClicked()
    {
        if (dlgTmpl == null)
        {
            Debug.LogError("dlgTmpl is null");
            return;
        }

        if (writerCtrl.isActive)
        {
            writerCtrl.Finish();
        }
        else
        {
            // Once typing is complete, taps are ignored on entries that have any choice, so the
            // player has to press a choice button.
            if (dlgTmpl.choiceA > 0 || dlgTmpl.choiceB > 0 || dlgTmpl.choiceC > 0)
            {
                return;
            }
            else
            {
                dialoguePanel.OnWordsClicked();
            }
        }
    }
}
