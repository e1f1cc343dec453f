/*
 * Shows a full image chosen by `speakerPhotoID`, with an optional typed caption. A tap completes
 * the typing; once typing is done, a tap resumes the game if `DialogueLogic` paused it and then
 * advances through `dialoguePanel`.
 */
using UnityEngine;

public class DialogueShowTypeThree : MonoBehaviour {

    public UITextureCtrl textureCtrl;
    public DialoguePanel dialoguePanel;
    public TypewriterEffectEx writerCtrl;
    public UILabel textLab;
    public GameObject textBg;

    /// <summary>
    /// 设置展示
    /// </summary>
    public void SetTips(DialogueTemplateVO temp)
    {
        // Runs before the null check, so any earlier caption stops typing even when `temp` is
        // null.
        writerCtrl.Finish();
        if (temp == null)
        {
            return;
        }

        textureCtrl.SetTexture(temp.speakerPhotoID);

        // An empty `textID` hides the caption and its background and does not restart the writer.
        if (string.IsNullOrEmpty(temp.textID))
        {
            textLab.gameObject.SetActive(false);
            textBg.SetActive(false);
        }
        else
        {
            textLab.gameObject.SetActive(true);
            textBg.SetActive(true);
            textLab.text = StormLocalization.Get(temp.textID);
            writerCtrl.ResetToBeginning();
        }
    }

    public void ResetUI()
    {
    }

    /// <summary>
    /// 点击屏幕时，让文字快速显示
    /// </summary>
    public void OnWordsClicked()
    {
        if (writerCtrl.isActive)
        {
            writerCtrl.Finish();
        }
        else
        {
            if (DialogueLogic.pauseGame)
            {
                Main.Resume();
            }

            this.dialoguePanel.OnWordsClicked();
        }
    }
}
