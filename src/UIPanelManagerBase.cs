using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads, opens and closes the menu panels of one UI root. A panel is loaded once from its
/// UIPanelDefine path (the prefab under Resources/PanelPrefab/) and kept in panelMap by that path.
/// Opened panels stack: each opens one layer above the last, and a fullscreen panel hides the
/// panels under it (their _OnPause runs) until it closes again (their _OnResume runs).
/// The panel hooks are driven through UIPanelCtrlBase's own entry points.
/// </summary>
public class UIPanelManagerBase : MonoBehaviour
{
    public Dictionary<string, UIPanelCtrlBase> panelMap = new Dictionary<string, UIPanelCtrlBase>();

    /// <summary>
    /// Open panels in opening order; the last is on top.
    /// </summary>
    protected List<UIPanelCtrlBase> openStack = new List<UIPanelCtrlBase>();

    /// <summary>
    /// Panels opened with OpenPanelIndependent: open, but outside the stack.
    /// </summary>
    protected List<UIPanelCtrlBase> independentPanels = new List<UIPanelCtrlBase>();

    public Camera uiCamera;

    /// <summary>
    /// Layer of the lowest stacked panel; the global root sits above the scene's local root.
    /// </summary>
    protected virtual int BaseLayer
    {
        get { return 1; }
    }

    protected virtual int IndependentLayer
    {
        get { return BaseLayer + 40; }
    }

    public const string CLUB_PANEL_FOLDER = "Club/";

    /// <summary>
    /// Club panels are the prefabs in the Club folder; they open only inside the club scene.
    /// </summary>
    public static bool IsClubPanel(string panelID)
    {
        return panelID != null && panelID.StartsWith(CLUB_PANEL_FOLDER);
    }

    /// <summary>
    /// The function each gated panel waits for, as the code that opens these panels checks it
    /// (the recharge buttons check 7 before "City/RechargePanel", and so on).
    /// </summary>
    static readonly Dictionary<string, int> panelFunctionIds = new Dictionary<string, int>
    {
        { "City/RechargePanel", (int)EmFunctionID.Recharge },
        { "City/FirstChargePanel", (int)EmFunctionID.FisrtRecharge },
        { "City/MonthCardPanel", (int)EmFunctionID.MonthCard },
        { "City/ImpressPanel", (int)EmFunctionID.Impress },
        { "City/TreasureUIPanel", (int)EmFunctionID.LookForGod },
        { "City/FbRankPanel", (int)EmFunctionID.FbRank },
        { "City/OrnamentStrengthAndRefiningPanel", (int)EmFunctionID.OrnamentRefine },
    };

    /// <summary>
    /// False when the panel waits for a function the role has not opened yet; showTips then pops
    /// that function's "not open yet" tip. A panel no function gates is always open.
    /// </summary>
    public static bool IsPanelFunctionOpen(string panelID, bool showTips)
    {
        int functionId;
        if (panelID == null || !panelFunctionIds.TryGetValue(panelID, out functionId))
        {
            return true;
        }
        return showTips ? RoleDataCenter.IsFunctionOpenedAndShowTips(functionId, false) : RoleDataCenter.IsFunctionOpened(functionId);
    }

    /// <summary>
    /// No club function is tied to a single club panel, so a club panel is open whenever the role
    /// is in a club (ClubDataCenter treats the club function ids of 0 and below so).
    /// </summary>
    public static bool IsClubPanelFunctionOpen(string panelID, bool showTips)
    {
        return ClubDataCenter.IsClubFunctionOpened(0);
    }

    public UIPanelCtrlBase OpenPanel(string panelID, params object[] args)
    {
        UIPanelCtrlBase panel = GetPanel(panelID, false);
        if (panel == null)
        {
            return null;
        }
        // Opening an open panel again brings it to the top and opens it with the new params.
        openStack.Remove(panel);
        independentPanels.Remove(panel);
        if (panel.isFullscreen)
        {
            for (int i = openStack.Count - 1; i >= 0; i--)
            {
                if (openStack[i].isUIActive)
                {
                    openStack[i].HidePanelFromManager();
                }
            }
        }
        openStack.Add(panel);
        panel._nLayer = BaseLayer + openStack.Count;
        panel.OpenPanelFromManager(args);
        return panel;
    }

    /// <summary>
    /// Opens a panel outside the stack: it does not hide others and closing it shows nothing again.
    /// </summary>
    public UIPanelCtrlBase OpenPanelIndependent(string panelID, params object[] args)
    {
        UIPanelCtrlBase panel = GetPanel(panelID, false);
        if (panel == null)
        {
            return null;
        }
        openStack.Remove(panel);
        if (!independentPanels.Contains(panel))
        {
            independentPanels.Add(panel);
        }
        panel._nLayer = IndependentLayer;
        panel.OpenPanelFromManager(args);
        return panel;
    }

    public void ClosePanel(string panelID, bool isDestroy = false)
    {
        UIPanelCtrlBase panel;
        if (panelID == null || !panelMap.TryGetValue(panelID, out panel))
        {
            return;
        }
        int index = openStack.IndexOf(panel);
        bool wasOpen = index >= 0 || independentPanels.Remove(panel);
        if (index >= 0)
        {
            openStack.RemoveAt(index);
        }
        if (wasOpen)
        {
            panel.ClosePanelFromManager(isDestroy);
            if (index >= 0 && panel.isFullscreen)
            {
                ShowPanelsUnder(index);
            }
        }
        else if (isDestroy)
        {
            RemovePanelFromMap(panel);
        }
    }

    /// <summary>
    /// Shows again the stacked panels from index down to the next fullscreen one.
    /// </summary>
    private void ShowPanelsUnder(int index)
    {
        for (int i = Mathf.Min(index, openStack.Count) - 1; i >= 0; i--)
        {
            UIPanelCtrlBase under = openStack[i];
            if (!under.isUIActive)
            {
                under.ShowPanelFromManager();
            }
            if (under.isFullscreen)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Called by a panel that closes with destroy: forgets it and destroys its object.
    /// </summary>
    public void RemovePanelFromMap(UIPanelCtrlBase panel)
    {
        if (panel == null)
        {
            return;
        }
        if (panel._panelID != null)
        {
            UIPanelCtrlBase kept;
            if (panelMap.TryGetValue(panel._panelID, out kept) && kept == panel)
            {
                panelMap.Remove(panel._panelID);
            }
        }
        openStack.Remove(panel);
        independentPanels.Remove(panel);
        Destroy(panel.gameObject);
    }

    /// <summary>
    /// The panel of panelID; loads it (closed) when it is not loaded yet, unless onlyLoaded is set.
    /// </summary>
    public UIPanelCtrlBase GetPanel(string panelID, bool onlyLoaded = false)
    {
        UIPanelCtrlBase panel;
        if (panelID != null && panelMap.TryGetValue(panelID, out panel))
        {
            if (panel != null)
            {
                return panel;
            }
            panelMap.Remove(panelID);
        }
        if (onlyLoaded)
        {
            return null;
        }
        return LoadPanel(panelID);
    }

    public UIPanelCtrlBase TryGetPanel(string panelID)
    {
        return GetPanel(panelID, true);
    }

    public UIPanelCtrlBase GetPanelSimply(string panelID)
    {
        return GetPanel(panelID, true);
    }

    public T GetPanelCtrl<T>(string panelID) where T : UIPanelCtrlBase
    {
        return GetPanel(panelID, true) as T;
    }

    public bool IsPanelOpen(string panelID)
    {
        UIPanelCtrlBase panel = GetPanel(panelID, true);
        return panel != null && panel.isUIActive;
    }

    /// <summary>
    /// Closes every open panel, top first; isDestroy also drops every loaded panel.
    /// </summary>
    public void ClearPanel(bool isDestroy)
    {
        List<UIPanelCtrlBase> open = TakeOpenPanels();
        for (int i = open.Count - 1; i >= 0; i--)
        {
            if (open[i] != null)
            {
                open[i].ClosePanelFromManager(false);
            }
        }
        if (isDestroy)
        {
            DestroyAllPanels();
        }
    }

    /// <summary>
    /// Runs Release on the open panels and destroys every loaded one.
    /// </summary>
    protected void ReleaseAll()
    {
        List<UIPanelCtrlBase> open = TakeOpenPanels();
        for (int i = open.Count - 1; i >= 0; i--)
        {
            if (open[i] != null)
            {
                open[i].Release();
            }
        }
        DestroyAllPanels();
    }

    /// <summary>
    /// Empties the stack and the independent list; returns the panels they held, the stacked ones last.
    /// </summary>
    private List<UIPanelCtrlBase> TakeOpenPanels()
    {
        List<UIPanelCtrlBase> open = new List<UIPanelCtrlBase>(independentPanels);
        open.AddRange(openStack);
        independentPanels.Clear();
        openStack.Clear();
        return open;
    }

    private void DestroyAllPanels()
    {
        foreach (UIPanelCtrlBase panel in panelMap.Values)
        {
            if (panel != null)
            {
                Destroy(panel.gameObject);
            }
        }
        panelMap.Clear();
    }

    public Camera GetUICamera()
    {
        if (uiCamera == null)
        {
            uiCamera = GetComponentInChildren<Camera>();
        }
        return uiCamera != null ? uiCamera : Camera.main;
    }

    protected virtual UIPanelCtrlBase LoadPanel(string panelID)
    {
        if (string.IsNullOrEmpty(panelID))
        {
            return null;
        }
        GameObject prefab = Resources.Load<GameObject>(UIPanelDefine.PathPanelPrefab + panelID);
        if (prefab == null)
        {
            Debug.LogError("UIPanelManager: no panel prefab " + UIPanelDefine.PathPanelPrefab + panelID);
            return null;
        }
        GameObject go = Instantiate(prefab, transform);
        go.name = prefab.name;
        UIPanelCtrlBase panel = go.GetComponent<UIPanelCtrlBase>();
        if (panel == null)
        {
            Debug.LogError("UIPanelManager: panel prefab " + panelID + " has no UIPanelCtrlBase");
            Destroy(go);
            return null;
        }
        panel._panelID = panelID;
        panel.uimgr = this;
        MUtils.SetActive(go.transform, false);
        panelMap[panelID] = panel;
        return panel;
    }
}
