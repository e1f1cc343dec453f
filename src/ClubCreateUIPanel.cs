using UnityEngine;

/// <summary>
/// Club creation: shows the name and flag the server proposes.
/// isOpenPanel marks that the player asked to create a club, so the name reply opens this panel.
/// </summary>
public class ClubCreateUIPanel : UIPanelCtrlBase
{
    public static ClubCreateUIPanel Instance;
    public static bool isOpenPanel = false;

    public UILabel nameLabel;
    public UILabel flagLabel;

    protected override void _OnOpen(params object[] obj)
    {
        Instance = this;
        isOpenPanel = false;
        if (obj != null && obj.Length >= 2)
        {
            RefreshName((string)obj[0], (int)obj[1]);
        }
    }

    protected override void _OnClose()
    {
        Instance = null;
    }

    public void RefreshName(string name, int flag)
    {
        nameLabel.text = name;
        flagLabel.text = flag.ToString();
    }
}
