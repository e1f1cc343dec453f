/*
 * Opens the battle result screen from a war-end message. It picks the win or lose sub-panel and
 * hands it the message. Whatever happens, it then clears the stored result, fires the
 * battle-account guide event and releases the current level manager.
 */
using UnityEngine;
using System;

public class FbJieSuanUIpanel : UIPanelCtrlBase
{
    public FbJieSuanWinUIPanel winPanel;
    public FbJieSuanLoseUIPanel losePanel;

    protected override void _OnOpen(params object[] obj)
    {
        try
        {
            if (obj.Length == 0)
            {
                Debug.LogError("params error");
                return;
            }
            // A wrong type is only logged here. The cast below then throws, the catch returns, and
            // the finally block still runs.
            if (!(obj[0] is GC_War_End_Msg))
            {
                Debug.Log(" Data is not GC_War_End_Msg !");
            }
            GC_War_End_Msg data = (GC_War_End_Msg)obj[0];
            if (data == null)
            {
                Debug.LogError("account data is null");
                return;
            }
            if (data.win == 1)
            {
                //win
                AudioMgr.PlayBackGround(18, false);
                winPanel.gameObject.SetActive(true);
                losePanel.gameObject.SetActive(false);
                winPanel.SetInfo(data);
            }
            else
            {
                //lose
                AudioMgr.PlayBackGround(35, false);
                winPanel.gameObject.SetActive(false);
                losePanel.gameObject.SetActive(true);
                losePanel.SetInfo(data);
            }
        }
        catch (Exception)
        {
            return;
        }
        finally
        {
            // This also runs after each early return or caught exception, so the cleanup happens
            // on every open whatever the data.
            BattleFieldDataCenter.battleJieSuanMsg = null;
            BeginnersGuideLogic.ProcessEvent(EmGuideEvent.BattleAccount, Main.waveID);

            LevelManagerBase lm = Main.GetInstance().GetLevelManager(Main.curState);
            if (lm != null)
            {
                lm.Release(false);
            }
        }

    }
}
