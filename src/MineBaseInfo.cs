/*
 * Keeps diamond and stamina labels current. Start subscribes the two refreshers to player-info and
 * stamina updates and wires the buy-diamond button; OnDestroy removes both subscriptions.
 */
using UnityEngine;

public class MineBaseInfo : MonoBehaviour
{
    public UILabel labelDiamond;
    public UILabel labelStrength;
    public UILabel labelMineMoney;
    public UIEventListener BuyDiamondBtn;

    void Start()
    {
        DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, ShowMoneyNum);
        DynamicDataCenter.RequestData(EmDataType.PLAYER_STRENGTH_ENERY, ShowEnemyNum);

        BuyDiamondBtn.onClick = (GameObject go) =>
        {
            // The recharge panel opens only when the recharge function is open; otherwise the call shows its
            // own tip.
            if (!RoleDataCenter.IsFunctionOpenedAndShowTips(EmFunctionID.Recharge))
            {
                return;
            }
            UIPanelManagerLocal.instance.OpenPanel("City/RechargePanel");
        };
    }

    private void ShowEnemyNum(params object[] paras)
    {
        // Reads the stamina value from RoleDataCenter; the callback arguments are not used.
        labelStrength.text = RoleDataCenter.strengthEnergyInfo.physical.ToString();
    }

    private void ShowMoneyNum(params object[] paras)
    {
        // Each label is optional and is written only when it is assigned.
        if (labelDiamond != null)
        {
            labelDiamond.text = MUtils.FormatNumber(RoleDataCenter.roleInfoData.roleResBean.diamond);
        }
        if (labelMineMoney != null)
        {
            labelMineMoney.text = "xxx";
        }
    }

    void OnDestroy()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, ShowMoneyNum);
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYER_STRENGTH_ENERY, ShowEnemyNum);
    }
}
