/*
 * Displays one area button in the area grid, labelling it either as the previously used area or
 * with the range of server numbers it holds, and forwards clicks to the panel's registered method
 * by name.
 */
using UnityEngine;

public class UIItemChooseServerArea : UISuperGridItemCtrl
{
    public UILabel lblArea;
    public GameServerArea areaData;
    public GameObject selectedBg;

    private UISuperGridItemInfo gridData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        gridData = data;
        areaData = (GameServerArea)data.mDataBase;
		// areaID -1 is the previously used area and gets a localized title. A numbered area shows
		// "S5" for a single server, or first and last, such as "S1~S10", otherwise; this relies on
		// numbered areas never being empty.
		if(areaData.areaID == -1)
		{
			lblArea.text = StormLocalization.Get("Login_My_Logind_Servers");
		}
		else
		{
			if(areaData.gameServers.Count == 1) 
			{
				lblArea.text = "S" + areaData.gameServers[0].showServerID.ToString();
			}
			else
			{
				lblArea.text = "S" + areaData.gameServers[0].showServerID.ToString() + "~S"  +  areaData.gameServers[areaData.gameServers.Count-1].showServerID.ToString();
			}
		}
        SetSelectedState(gridData.bSelectedState);
    }

    public override void SetSelectedState(bool selected)
    {
        // The background highlight follows the selection flag before the base state is applied.
        selectedBg.SetActive(selected);
        base.SetSelectedState(selected);
    }

    public override void OnClick()
    {
        if (handleObject != null && clickFunctionName != null)
        {
            handleObject.SendMessage(clickFunctionName, this, SendMessageOptions.DontRequireReceiver);
        }
    }
}
