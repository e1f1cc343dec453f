/*
 * Fills two scroll pickers when opened, one with wave numbers and one with level ranges, both
 * using the same item prefab. The resume, pause and close hooks do nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class UITeamFightingCreateTeamPanel : UIPanelCtrlBase
{
    public UIScrollPickerCtrl waveScrollPiecker;
    public UIScrollPickerCtrl lvScrollPiecker;

    public GameObject scrollPieckerPrefab;

    protected override void _OnOpen(params object[] objs)
    {
        SetInterfaceData();
    }

    protected override void _OnResume()
    {

    }

    protected override void _OnPause()
    {

    }

    protected override void _OnClose()
    {

    }

    private void SetInterfaceData()
    {
        List<string> waveInfoList = new List<string>();
        // Gives wave labels "1" to "10".
        for (int i = 0; i < 10; i++)
        {
            string str = (i + 1).ToString();     // 波
            waveInfoList.Add(str);
        }
        waveScrollPiecker.Set(waveInfoList, scrollPieckerPrefab, 3);

        List<string> lvInfoList = new List<string>();
        // Gives level ranges from "10~20" for i = 0 to "19~29" for i = 9; both ends rise by one
        // per step.
        for (int i = 0; i < 10; i++)
        {
            string str = string.Format("{0}~{1}", i + 10, i + 20); // 多少级
            lvInfoList.Add(str);
        }
        lvScrollPiecker.Set(lvInfoList, scrollPieckerPrefab, 4);
    }
}
