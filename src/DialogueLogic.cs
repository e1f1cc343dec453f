/*
 * Plays scripted dialogues built from template rows. Init copies every row once and sorts the rows
 * by ID; a dialogue is the contiguous run of rows sharing a dialogueID, held as list indices in a
 * DialogueContentGroup. PlayDialog allows one dialogue at a time: it stores the group, the end
 * callback and the pause flag, then opens the dialogue panel. PlayEnd or FinishDialogImmediatly
 * clear the group, and RemoveCurrentData resets all shared state.
 */
using UnityEngine;
using System.Collections.Generic;

public class DialogueContentGroup
{
    public int dialogueID;
    public int firstContentIndex;
    public int lastContentIndex;
    /// <summary>
    /// All three indices point into the sorted list that GetDialogueTemplateVOByIndex reads.
    /// </summary>
    public int curContentIndex;
    public int curContentType;

    public DialogueContentGroup()
    {

    }

    public int curStep
    {
        get
        {
            // Gives a 1-based position, so first 2 and current 4 give step 3.
            return curContentIndex - firstContentIndex + 1;
        }
    }

    public override string ToString()
    {
        return string.Format("DialogueContentGroup: id = {0}, fistIndex = {1}, lastIndex = {2}, curIndex = {3}", dialogueID, firstContentIndex, lastContentIndex, curContentIndex);
    }
}

public static class DialogueLogic
{
    private static List<DialogueTemplateVO> dialogueContentList = new List<DialogueTemplateVO>();
    private static bool isInited = false;

    public static DialogueContentGroup curDialogue = null;
    public static VoidDelegate playEndCallback = null;
    public static int waveOpenDlg = -1;
    public static bool pauseGame = false;

    public static void Init()
    {
        if (isInited)
        {
            return;
        }

        dialogueContentList.AddRange(DialogueTemplateVODataCenter.instance.array);
        // The group search only finds a dialogue's rows when this sort by ID leaves them adjacent.
        dialogueContentList.Sort(DialogueTemplateCompare);
        isInited = true;
    }

    public static void RemoveCurrentData()
    {
        curDialogue = null;
        playEndCallback = null;
        waveOpenDlg = -1;
        pauseGame = false;
    }

    public static int DialogueTemplateCompare(DialogueTemplateVO d1, DialogueTemplateVO d2)
    {
        return d1.ID.CompareTo(d2.ID);
    }

    public static DialogueContentGroup GetDialogueGroupByID(int dialogueID)
    {
        if (!isInited)
        {
            Init();
        }

        if (dialogueID <= 0)
        {
            return null;
        }
        // With dialogueIDs [5, 5, 7, 7, 7, 8] and id 7, first and current are 2, the inner loop
        // stops at index 5, and last is 4. Only the first run is used.
        for (int i = 0; i < dialogueContentList.Count; i++ )
        {
            DialogueTemplateVO vo = dialogueContentList[i];
            if (vo.dialogueID == dialogueID)
            {
                DialogueContentGroup group = new DialogueContentGroup();
                group.dialogueID = vo.dialogueID;
                group.firstContentIndex = i;
                group.curContentIndex = i;
                i++;
                for (; i < dialogueContentList.Count; i++ )
                {
                    if (dialogueContentList[i].dialogueID != dialogueID)
                    {
                        break;
                    }
                }
                group.lastContentIndex = i - 1;

                return group;
            }
        }

        Debug.LogFormat("dialogID = {0} is not found", dialogueID);
        return null;
    }

    public static bool PlayDialog(int dialogID, bool _pauseGame = false, VoidDelegate endCallback = null)
    {
        if (!isInited)
        {
            Init();
        }

        if (dialogID <= 0)
        {
            return false;
        }

        if (curDialogue != null)
        {
            Debug.LogErrorFormat("failed to play [{0}], [{1}] is playing", dialogID, curDialogue.dialogueID);
            return false;
        }

        curDialogue = GetDialogueGroupByID(dialogID);
        if (curDialogue == null)
        {
            // An unknown ID fires endCallback at once; the earlier false returns do not call it.
            if (endCallback != null)
            {
                endCallback();
            }
            return false;
        }
       
        playEndCallback = endCallback;

        pauseGame = _pauseGame;

        UIPanelManagerGlobal.instance.OpenPanelIndependent("Global/DialoguePanel");
        return true;
    }

    public static void FinishDialogImmediatly(bool callback)
    {
        // PlayEnd clears curDialogue again and fires playEndCallback only when callback is true;
        // the callback and pauseGame stay set until RemoveCurrentData.
        curDialogue = null;

        if (pauseGame)
        {
            Main.Resume();
        }
        
        UIPanelManagerGlobal.instance.ClosePanel("Global/DialoguePanel", false);

        PlayEnd(callback);
    }

    public static bool IsPlaying()
    {
        return curDialogue != null;
    }

    public static void PlayStart()
    {
        // Reads curDialogue, so it must run while a dialogue is current.
        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.DialoguePlayStarted, curDialogue.dialogueID);
    }

    public static void PlayEnd(bool callback = true)
    {
        curDialogue = null;
        if (playEndCallback != null && callback)
        {
            playEndCallback();
        }
    }

    /// <summary>
    /// Does not call Init, so before Init has run every index returns null.
    /// </summary>
    public static DialogueTemplateVO GetDialogueTemplateVOByIndex(int index)
    {
        if (index < 0 || index >= dialogueContentList.Count)
        {
            return null;
        }

        return dialogueContentList[index];
    }

    public static void SetOpenNewWaveDlg(int waveID)
    {
        WaveDialogueTemplateVO vo = WaveDialogueTemplateVODataCenter.GetTemplateVO(waveID, false);
        // A missing template or a waveStart of 0 or less keeps the previous waveOpenDlg, which is
        // -1 after a reset.
        if (vo != null && vo.waveStart > 0)
        {
            waveOpenDlg = vo.waveStart;
        }
    }
}
