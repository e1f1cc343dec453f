/*
 * Shows the player's profile details. On open it requests arena lineup data and registers
 * callbacks for player info and for strength/energy data, and it hides the code-redemption button
 * when that function is switched off. Close resets the timer, cancels pending invokes and removes
 * both callbacks so the closed panel stops receiving updates. While the panel is active and
 * strength data exists, Update refreshes strength and energy about once a second. The buttons copy
 * the UID, open the icon or code panels, or close the panel before asking for a rename.
 */
using System;
using UnityEngine;

public class CharacterDetailsInfoPanel : UIPanelCtrlBase
{
    public UIImageCtrl headImg;

    public UILabel labelName;
    public UILabel labelLevel;
    public UILabel labelUID;
    public UIBlueDiamondCtrl blueVip;

    public UILabel labelExp;
    public UISlider sliderExp;

    public UILabel labelStrength;
    public UILabel labelStrengthCD;
    public UILabel labelStrengthFullCD;
    public GameObject objStrengthYiHuiMan;
    public GameObject objStrengthWeiHuiMan;

    public UILabel labelEnergy;
    public UILabel labelEnergyCD;
    public UILabel labelEnergyFullCD;
    public GameObject objEnergyYiHuiMan;
    public GameObject objEnergyWeiHuiMan;

    public UILabel labelGold;
    public UILabel labelDiamond;
    public UILabel labelHoner;
    public UILabel labelHeroInTeamNumber;

    public float curTimeCD;

    public GameObject cdkBtn;

    protected override void _OnOpen(params object[] obj)
    {
        curTimeCD = 0;
        ArenaDataCenter.RequestArenaEmbattle(true);
        // The callback is registered here and removed in _OnClose; each data type's registration
        // has a matching removal.
        DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, SetRoleInfo, true);
        DynamicDataCenter.RequestData(EmDataType.PLAYER_STRENGTH_ENERY, SetStrengthEnergy, true);

        //暂时不让操作兑换CDK
        if (FunctionOpenMgr.CheckFunctionOffByGM((int)EmFunctionID.CDK))
        {
            cdkBtn.SetActive(false);
        }
    }

    protected override void _OnClose()
    {
        curTimeCD = 0;
        // Stops any Invoke scheduled on this behaviour, so no refresh fires after close.
        this.CancelInvoke();
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, SetRoleInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYER_STRENGTH_ENERY, SetStrengthEnergy);
    }

    void Update()
    {
        if (gameObject.activeInHierarchy)
        {
            // No timing happens until strength data has arrived.
            PhysicalInfo p = RoleDataCenter.strengthEnergyInfo;
            if (p == null)
            {
                return;
            }
            // The timer accumulates frame time and resets to zero. With 0.3 s frames it reads 0.3,
            // 0.6, 0.9 and then 1.2, which triggers a refresh, and the 0.2 s overshoot is dropped.
            curTimeCD += Time.deltaTime;
            if (curTimeCD >= 1)
            {
                curTimeCD = 0;
                SetStrengthEnergy();
            }
        }

    }

    public void SetRoleInfo(params object[] paras)
    {
        if (RoleDataCenter.roleInfoData.roleInfoBean == null)
        {
            Debug.LogError("There is no player info data");
            return;
        }

        // The level picks both the label and the experience template for the bar.
        int curLevel = RoleDataCenter.roleInfoData.roleInfoBean.lv;

        labelName.text = RoleDataCenter.roleInfoData.roleInfoBean.name;
        headImg.SetImage(RoleDataCenter.roleInfoData.roleInfoBean.image);
        labelLevel.text = ("Lv." + curLevel.ToString());
        labelUID.text = ("UID:" + RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString());

        PlayerExpTemplateVO playerExpTemplateVO = StaticDataCenter.GetPlayerExpTemplateVO(curLevel);
        if (playerExpTemplateVO != null)
        {
            labelExp.text = String.Format("{0}/{1}", RoleDataCenter.roleInfoData.roleInfoBean.curExp, playerExpTemplateVO.exp);
            // The float cast avoids integer division; for example, 50 out of 200 gives 0.25.
            sliderExp.value = RoleDataCenter.roleInfoData.roleInfoBean.curExp / (float)playerExpTemplateVO.exp;
        }
        else
        {
            Debug.Log(string.Format("player exp template id = {0} is not found", curLevel));
        }
    }

    public void SetStrengthEnergy(params object[] paras)
    {
        // Pending invokes are cleared before recomputing, so only the latest refresh is scheduled.
        this.CancelInvoke();
        UpdateStrengthEnergy();
    }

    public void UpdateStrengthEnergy()
    {
        if (RoleDataCenter.roleInfoData.roleInfoBean == null)
        {
            Debug.LogError("There is no player info data");
            return;
        }

        if (RoleDataCenter.strengthEnergyInfo == null)
        {
            Debug.LogError("There is no player strength and energy data");
            return;
        }

        int curLevel = RoleDataCenter.roleInfoData.roleInfoBean.lv;
        PlayerExpTemplateVO playerExpTemplateVO = StaticDataCenter.GetPlayerExpTemplateVO(curLevel);
        if (playerExpTemplateVO == null)
        {
            Debug.LogError(string.Format("player exp template id = {0} is not found", curLevel));
            return;
        }
    }

    public void OnBtnCopyUIDClicked()
    {
        // The text is wrapped in an object array as the copy helper's single argument.
        AndroidIntraction.CopyText(new object[] { RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString() });
        UIPopTipsManager.PopText(StormLocalization.Get("RoleDetail_button_CopyUID_OK"), true);
    }

    public void OnBtnChangeIconClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/ChangeIconPanel");
    }

    public void OnBtnChangeNameClicked()
    {
        // The panel closes before the rename request is sent.
        CloseClick();
        RoleCGMessage.CG_ReFreshname(true);
    }

    /// <summary>
    /// 点击cdk兑换
    /// </summary>
    public void OnBtnCdkCLick()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/CDKPanel");
    }

    public void OnSettingBtnClicked()
    {
        
    }
}
