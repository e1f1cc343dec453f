/*
 * Shows a PvP check wave's description and boss name from the template passed as the first open
 * argument. Enter stores that wave's ID in BattleFieldDataCenter and sends the PvP check request,
 * and the other button opens the formation panel.
 */
using UnityEngine;

public class FbChallengeUIpanel : UIPanelCtrlBase
{
    public UILabel lblWaveDes;
    public UILabel lblName;//boss名称

    private BattlePvPCheckTemplateVO battlePvPCheckData;

    protected override void _OnOpen(params object[] obj)
    {
        // obj[0] must be a BattlePvPCheckTemplateVO; the direct cast throws InvalidCastException
        // for any other type.
        SetInfo((BattlePvPCheckTemplateVO)obj[0]);
    }

    private void SetInfo(BattlePvPCheckTemplateVO tempdata)
    {
        battlePvPCheckData = tempdata;
        lblWaveDes.text = StormLocalization.Get(battlePvPCheckData.descPvPCheck);
        // The localized title prefix and the localized boss name are joined with no separator.
        lblName.text = StormLocalization.Get("FbChallengeUIpanel_NameTitle") + StormLocalization.Get(battlePvPCheckData.bossName);
    }

    public void OnEnterBtnClicked()
    {
        // Nothing is stored or sent until SetInfo has supplied a template.
        if (battlePvPCheckData != null)
        {
            // The wave ID is recorded before the request is sent.
            BattleFieldDataCenter.CurPVPCheckWaveID = battlePvPCheckData.ID;           
            WarCGMessage.CG_Pvp_CheckInfo(battlePvPCheckData.ID,true);
        }
    }

    public void OnBuZhengBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/FormationPanel");
    }
}
