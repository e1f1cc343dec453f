using UnityEngine;

/// <summary>
/// Club creation: shows the name and flag the server proposes, asks for another on refresh, and
/// creates the club with the name in the input (the proposed one unless the player typed another).
/// isOpenPanel marks that the player asked to create a club, so the name reply opens this panel.
/// </summary>
public class ClubCreateUIPanel : UIPanelCtrlBase
{
    public static ClubCreateUIPanel Instance;
    public static bool isOpenPanel = false;

    public UILabel nameLabel;
    public UILabel flagLabel;
    public UIInput nameInput;

    [HideInInspector]
    public string clubName;
    [HideInInspector]
    public int clubFlag;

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
        clubName = name;
        clubFlag = flag;
        nameLabel.text = name;
        flagLabel.text = flag.ToString();
        nameInput.value = name;
    }

    public void OnRefreshNameBtnClick()
    {
        ClubCGMessage.CG_ReFresh_Club_Name();
    }

    public void OnCreateBtnClick()
    {
        if (string.IsNullOrEmpty(nameInput.value))
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Rename_Null_Name"));
            return;
        }
        ClubCGMessage.CG_Create_Club(nameInput.value, clubFlag);
    }
}
