/*
 * Provides inspector switches for club war debugging. ClubWarMainDebugData holds editable
 * main-screen values, defaulting to round 1, an opened war, a preparing round and zero counters.
 * ClubWarDebugTool copies its inspector fields into static fields every frame and opens a panel
 * once whenever its tick box is set, clearing the box. It asks ClubWarDataCenter to build debug
 * data on the first Update and again whenever refreshDebugData is ticked.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ClubWarMainDebugData
{
    public int                           round;
    public EmClubWarStatus              mainStatus;
    public EmClubWarRoundStatus         roundStatus;

    public int                           isEmbattle;
    public int                           winClubId;
    public int                           battleNum;

    public ClubWarMainDebugData()
    {
        round = 1;
        mainStatus = EmClubWarStatus.Opened;
        roundStatus = EmClubWarRoundStatus.Preparing;
        isEmbattle = 0;
        winClubId = 0;
        battleNum = 0;
    }
}

public class ClubWarDebugTool : MonoBehaviour
{
    public static bool isInDebugMode = false;

    public static ClubWarMainDebugData mainDebugData;

    public ClubWarMainDebugData _mainDebugData;
    
    public bool enableDebug;

    public bool openQueryTheMatchPanel;

    public bool openDefensiveFormationPanel;

    public bool openSituationDetailsPanel;
    
    public bool refreshDebugData;

    private bool hasCreateDebugData;

	void Start ()
    {

    }

    void Update ()
    {
        // Copied every frame, so unticking enableDebug turns debug mode off on the next frame;
        // other classes read only these statics.
        isInDebugMode = enableDebug;
        mainDebugData = _mainDebugData;

        if (openQueryTheMatchPanel)
        {
            openQueryTheMatchPanel = false;
            UIPanelManagerLocal.instance.OpenPanel("Club/ClubWarQueryTheMatchPanel", null);
        }

        if (openDefensiveFormationPanel)
        {
            openDefensiveFormationPanel = false;
            UIPanelManagerLocal.instance.OpenPanel("Club/ClubWarDefensiveFormationPanel");
        }

        if (openSituationDetailsPanel)
        {
            openSituationDetailsPanel = false;
            UIPanelManagerLocal.instance.OpenPanel("Club/ClubWarSituationDetailsPanel");
        }

        if (!hasCreateDebugData || refreshDebugData)
        {
            hasCreateDebugData = true;
            refreshDebugData = false;

            ClubWarDataCenter.CreateDebugData();
        }
    }
}
