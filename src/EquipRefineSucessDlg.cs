using UnityEngine;

/// <summary>
/// Popup shown after an equipment refine stage-up (succinct promotion); SetData must run before it
/// is shown, and clicking only hides it so the same instance can be reused.
/// </summary>
public class EquipRefineSucessDlg : MonoBehaviour
{
    public UIImageCtrl upFromEquipImage;
    public UIImageCtrl upToEquipImage;
    public UISprite upFromEquipQualityBg;
    public UISprite upToEquipQualityBg;

    public UILabel upFromEquipStar;
    public UILabel upToEquipStar;

    public UILabel lblProperty;
    public UILabel lblNow;
    public UILabel lblNext;
    public UILabel lblDelta;

    /// <summary>
    /// newData holds the record after the stage-up: its finished grade is the new stage and the
    /// stage before it is one lower.
    /// </summary>
    public void SetData(EquipRefineInfo newData)
    {
        EquipFinishSuccinct finish = newData.equipFinishSuccinct;
        EquipDataInfo equip = BagDataCenter.GetEquipByKey(finish.key);
        if (equip == null || equip.equipTemplateVO == null)
        {
            return;
        }
        EquipTemplateVO tplVO = equip.equipTemplateVO;
        upFromEquipImage.SetImage(tplVO.piture);
        upToEquipImage.SetImage(tplVO.piture);
        upFromEquipQualityBg.spriteName = MUtils.GetQualityBgName(tplVO.grade, tplVO.isGold == 1);
        upToEquipQualityBg.spriteName = upFromEquipQualityBg.spriteName;

        upFromEquipStar.text = (finish.grade - 1).ToString();
        upToEquipStar.text = finish.grade.ToString();

        // The stage bonus of the old and the new stage; a missing row counts as 0. Values are
        // hundredths of a percent, so 1000 shows "10%".
        advanceTemplateVO oldVO = StaticDataCenter.GetAdvanceTemplateVO(equip.equipBagInfo.equipId, finish.grade - 1);
        advanceTemplateVO newVO = StaticDataCenter.GetAdvanceTemplateVO(equip.equipBagInfo.equipId, finish.grade);
        int attType = (null != newVO) ? newVO.succinct : ((null != oldVO) ? oldVO.succinct : 0);
        int oldValue = (null != oldVO) ? oldVO.value : 0;
        int newValue = (null != newVO) ? newVO.value : 0;

        string attName = "EquipRefineType" + attType.ToString();
        lblProperty.text = StormLocalization.Get(attName) + ":";
        MUtils.AddAttrIcon(lblProperty.gameObject, attName);
        lblNow.text = (oldValue / 100f).ToString() + "%";
        lblNext.text = (newValue / 100f).ToString() + "%";
        lblDelta.text = string.Format("+{0}%", (newValue - oldValue) / 100f);
    }

    public void OnClick()
    {
        gameObject.SetActive(false);
    }
}
