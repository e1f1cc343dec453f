/*
 * Lets the player pick a regional center server. On open it fills the localized labels and marks
 * the region whose address equals the current center-server address. Each region button switches
 * DownloadManager to that address, saves it under the "CenterServ" PlayerPrefs key, logs the
 * choice and closes the panel. Index 0 of the address table is North America and index 1 is
 * Europe.
 */
using UnityEngine;

public class UISelectAreaPanel : UIPanelCtrlBase {
    /// <summary>
    /// Index-aligned with centerServs and read once for each of its entries, so it needs at least
    /// as many marks as there are addresses.
    /// </summary>
    public GameObject[] curAreaMark = null;
    private string[] centerServs = new string[2] {"http://na-center.example/cur_server/centerQuery.php", 
       "http://eu-center.example/cur_server/centerQuery.php"};

    public UILabel Title;
    public UILabel NorthAmerica;
    public UILabel Europe;
    public UILabel CommingSoon;
    public UILabel GoTo1;
    public UILabel GoTo2;
    public UILabel Info1;
    public UILabel Info2;
    public UILabel Info3;
    

    protected override void _OnOpen(params object[] objs)
    {
        MinoLorGameSdk.SendGameLog(MinoLorGameSdk.Gallenex_Log.BeginArea, "进入选大区");

        Title.text = StormLocalization.GetGULK("SelectAreaPanelPanel_title");
        NorthAmerica.text = StormLocalization.GetGULK("ServArea_NorthAmerica");
        Europe.text = StormLocalization.GetGULK("ServArea_Europe");
        CommingSoon.text = StormLocalization.GetGULK("ServArea_CommingSoon");
        GoTo1.text = StormLocalization.GetGULK("ServArea_Go");
        GoTo2.text = StormLocalization.GetGULK("ServArea_Go");
        Info1.text = StormLocalization.GetGULK("SelectAreaPanelPanel_lable01");
        Info2.text = StormLocalization.GetGULK("SelectAreaPanelPanel_lable02");
        Info3.text = StormLocalization.GetGULK("SelectAreaPanelPanel_lable03");

        if (curAreaMark != null)
        {
            for (int j = 0; j < centerServs.Length; j++)
            {
                // With no current address every mark is hidden; otherwise only an exact string
                // match is marked, so an address written differently marks none.
                if (string.IsNullOrEmpty(DownloadManager.setting.centerServerAddress))
                {
                    curAreaMark[j].SetActive(false);
                }
                else
                {
                    curAreaMark[j].SetActive(DownloadManager.setting.centerServerAddress.Equals(
                                                    centerServs[j]));
                }
            }
        }
    }

    /// <summary>
    /// These overrides are empty and do not call the base versions.
    /// </summary>
    protected override void _OnResume() { }
    protected override void _OnPause() { }
    protected override void _OnClose() { }
    protected override void OnFinished() { }
    public override void ClearLogicRef() { }

    public  void OnNorthAmerica()
    {
        DownloadManager.instance.ChangeCenterServ(centerServs[0]);
        PlayerPrefs.SetString("CenterServ", centerServs[0]);
        MinoLorGameSdk.SendGameLog(MinoLorGameSdk.Gallenex_Log.EndAmerica, "选择美洲大区");
        CloseClick();
    }

    public void OnEurope()
    {
        DownloadManager.instance.ChangeCenterServ(centerServs[1]);
        PlayerPrefs.SetString("CenterServ", centerServs[1]);
        MinoLorGameSdk.SendGameLog(MinoLorGameSdk.Gallenex_Log.EndEurope, "选择欧洲大区");
        CloseClick();
    }

    public void OnLocalNet() { }
}
