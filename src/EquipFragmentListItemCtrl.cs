/*
 * Fills one equipment-fragment row with a quality-colored name, an icon, an owned/required count,
 * and an award view of the equipment the fragments make. The compose button shows once the owned
 * count reaches the template's stack size; below that, a disabled button shows instead. Compose
 * sends the fragment's bag key in a compose request, and trace opens the origin panel for the
 * equipment.
 */
using UnityEngine;

/// <summary>
/// 装备碎片list 显示控制器
/// </summary>
public class EquipFragmentListItemCtrl : UISuperGridItemCtrl
{
    public FragmentDataInfo equipFragmentData;

    public UILabel nameLabel;
    public UIIconCtrl iconCtrl;
    public UILabel progressLabel;
    public AwardCtrl awardCtrl;

    public GameObject objComposeBtn;
    public GameObject objCanNotComposeBtn;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        equipFragmentData = (FragmentDataInfo)data.mDataBase;
        // A null entry leaves the previous contents in place.
        if (equipFragmentData == null)
        {
            return;
        }

        #region 设置装备碎片数据
        nameLabel.text = MUtils.GetHeroQualityColor(equipFragmentData.fragmentTemplateVO.grade) + StormLocalization.Get(equipFragmentData.fragmentTemplateVO.nameID) + "[-]";
        iconCtrl.SetInfoWithJudge(null, -1, equipFragmentData.fragmentTemplateVO.piture, equipFragmentData.fragmentTemplateVO.grade);
        // The count gets one color tag below the stack size and another at or above it; for
        // example, 3 of 10 takes the first.
        if (equipFragmentData.fragmentBagInfo.count < equipFragmentData.fragmentTemplateVO.stack)
        {
            progressLabel.text = string.Format("{0}{1}[-]/{2}", "[ff1800]", equipFragmentData.fragmentBagInfo.count, equipFragmentData.fragmentTemplateVO.stack);
        }
        else
        {
            progressLabel.text = string.Format("{0}{1}[-]/{2}", "[5eff19]", equipFragmentData.fragmentBagInfo.count, equipFragmentData.fragmentTemplateVO.stack);
        }
        objComposeBtn.SetActive(equipFragmentData.fragmentBagInfo.count >= equipFragmentData.fragmentTemplateVO.stack);
        objCanNotComposeBtn.SetActive(equipFragmentData.fragmentBagInfo.count < equipFragmentData.fragmentTemplateVO.stack);
        // The award view shows the equipment itself with a count of 0.
        RewardData equipRewardData = new RewardData();
        equipRewardData.rewardKind = (int)EItemType.EquipmentAndDebris;
        equipRewardData.rewardId = equipFragmentData.fragmentTemplateVO.equipID;
        equipRewardData.rewardCount = 0;
        awardCtrl.SetRewardData(equipRewardData);
        #endregion
    }

    /// <summary>
    /// 合成点击
    /// </summary>
    public void OnComposeClick()
    {
        if (equipFragmentData != null)
        {
            // The count is checked again at click time. A short count shows a notice and sends
            // nothing.
            if (equipFragmentData.fragmentBagInfo.count < equipFragmentData.fragmentTemplateVO.stack)
            {
                MUtils.ShowNotice(StormLocalization.Get("Compose_Fragment_NotEnough"), null, null, LogPanelType.type_01, false);
                return;
            }
            else
            {
                BagInfoCGMessage.CG_Compose_BagInfo(equipFragmentData.fragmentBagInfo.key);
            }
        }
    }

    /// <summary>
    /// 溯源点击
    /// </summary>
    public void OnGoTraceClick()
    {
        if (equipFragmentData != null)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", new object[] { equipFragmentData.fragmentTemplateVO.equipID, EItemType.EquipmentAndDebris });
        }
    }
}
