/*
 * Fills a compact role summary of name, level, VIP badge, fight power and portrait each time
 * player info is delivered. It subscribes in Start and unsubscribes in OnDestroy.
 */
using UnityEngine;

public class UIRoleInfoCtrl : MonoBehaviour {

    public UILabel labelName;
    public UILabel labelLevel;
    public UILabel labelVip;

    public UIImageCtrl imgRole;
    public ImageNumCtrl playerPower;
    public UILabel playerPowerLabel;

    void Start()
    {
        DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, ShowRoleInfo, true);
    }
	
    void OnEnable()
    { 
    }

    public void ShowRoleInfo(params object[] paras)
    {
        if (RoleDataCenter.roleInfoData.roleInfoBean == null)
        { Debug.LogError("There is no player info data"); return; }

        RoleInfoBean player = RoleDataCenter.roleInfoData.roleInfoBean;

        labelName.text = player.name;

        // The level label, power number, power label and portrait are optional and skipped when
        // not assigned. The name and VIP labels must be assigned.
        if (labelLevel!=null)
        {
            labelLevel.text = "Lv." + player.lv;
        }

        // The VIP badge is hidden at VIP level 0; otherwise it shows text such as "V3".
        if (player.vipLv > 0)
        {
            labelVip.gameObject.SetActive(true);
            labelVip.text = "V" + player.vipLv;
        }
        else
        {
            labelVip.gameObject.SetActive(false);
        }

        if (playerPower != null)
        {
            playerPower.ShowNum(player.fightpower);
        }

        if (playerPowerLabel != null)
        {
            playerPowerLabel.text = player.fightpower.ToString();
        }

        if (imgRole!=null)
        {
            imgRole.SetImage(player.image);    
        }
    }

    void OnDestroy()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, ShowRoleInfo);
    }
}
