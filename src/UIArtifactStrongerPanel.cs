/*
 * Drives the artifact strengthen screen: it shows the name, the five-element properties and the
 * cost item, sends strengthen requests of 1, 10 or 100 steps, and plays back the result. The
 * server's ArtifactStrengthen reply supplies old and new ArtifactData. The panel then animates one
 * element at a time through strengthenAttCtrlList, starting at index 0. A slot's finished
 * animation calls ChangeToNextStrengthen back through the static Instance, and the sequence ends
 * when GetCurFiveTypeByIndex returns -1.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIArtifactStrongerPanel : UIPanelCtrlBase
{
    public UILabel artifactName;
    public UIIconCtrl strengthenCostItem;
    public UILabel strengthenCostNum;

    public UIArtifactFiveElementsProperty fiveProperty;
    /// <summary>
    /// Indexed 0 to 4 for propType 1 to 5 by SetStrengthenChangeAnim.
    /// </summary>
    public List<UIArtifactStrengthenAttCtrl> strengthenAttCtrlList;

    private ArtifactDataInfo artifactDataInfo;
    private ArtifactData oldArtifactData;
    private int curStrongIndex;
    private ArtifactData newArtifactData;
    private ArtifactGradeTemplateVO artifactGradeVO;
    private int ownCount;
    /// <summary>
    /// Set on open so that UIArtifactStrengthenAttCtrl can reach the open panel through Instance.
    /// </summary>
    private static UIArtifactStrongerPanel instance;
    public static UIArtifactStrongerPanel Instance { get { return instance; } }

    protected override void _OnOpen(params object[] obj)
    { 
        base._OnOpen(obj);
        instance = this;
        if (obj.Length > 0)
        {
            artifactDataInfo = (ArtifactDataInfo)obj[0];
        }
        else
        {
            //默认打开第一个
            artifactDataInfo = ArtifactDataCenter.GetServerArtifactList()[0];
        }
        // Registered before the first display; strengthen replies arrive in
        // SetStrengthenChangeValue.
        DynamicDataCenter.RequestData(EmDataType.ArtifactStrengthen, SetStrengthenChangeValue);
        
        SetStrengthenAtt();
    }
    
    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.ArtifactStrengthen, SetStrengthenChangeValue);
    }

    /// <summary>
    /// 显示强化属性
    /// </summary>
    private void SetStrengthenAtt()
    {
        ArtifactData tempArtifactData = artifactDataInfo.artifactBagInfo;
        artifactName.text = MUtils.GetHeroQualityColor(tempArtifactData.artifactGrade) + StormLocalization.Get(artifactDataInfo.artifactTempVO.artifactName) + "[-]";
        if (tempArtifactData != null)
        {
            fiveProperty.SetFiveProperty(artifactDataInfo, false);  
        }
        // Passes the same exp and level as both old and new, so each slot shows its current state
        // without starting an animation.
        for (int i = 0; i < artifactDataInfo.artifactBagInfo.StrengPropList.Count; i++)
        {
            SetStrengthenChangeAnim(artifactDataInfo.artifactBagInfo.StrengPropList[i].propKind, artifactDataInfo.artifactBagInfo.StrengPropList[i].propExp, artifactDataInfo.artifactBagInfo.StrengPropList[i].propExp, artifactDataInfo.artifactBagInfo.StrengPropList[i].propLevel, artifactDataInfo.artifactBagInfo.StrengPropList[i].propLevel);
        }

        RefreshCostItemInfo();
    }

    /// <summary>
    /// 刷新消费信息
    /// </summary>
    private void RefreshCostItemInfo()
    {
        // The cost item and per-step amount depend on the artifact's grade. ownCount is cached
        // here and checked by the buttons.
        artifactGradeVO = ArtifactDataCenter.GetArtifactGradeTemplateVO(artifactDataInfo.artifactBagInfo.artifactGrade);
        strengthenCostItem.SetInfo(artifactGradeVO.intensiveItmeID, artifactGradeVO.intensiveItmeType, artifactGradeVO.intensiveItmeNum);
        ownCount = BagDataCenter.GetItemNumByID(artifactGradeVO.intensiveItmeID);
        strengthenCostNum.text = ownCount.ToString();
    }

    /// <summary>
    /// 表现所有精炼值发送改变
    /// </summary>
    public void SetStrengthenChangeValue(params object[] paras)
    {
        // Expects the old data at index 0 and the new data at index 1.
        if (paras.Length < 2) return;
        oldArtifactData = (ArtifactData)paras[0];
        newArtifactData = (ArtifactData)paras[1];
        // Each reply restarts the per-element sequence at index 0.
        curStrongIndex = 0;
        RefreshCostItemInfo();
        SetStrengthenInfo(ArtifactDataCenter.GetCurFiveTypeByIndex(curStrongIndex));
    }

    /// <summary>
    /// Called by a slot when its animation ends. A slot whose SetData starts no animation never
    /// calls this, so the sequence stops at that element.
    /// </summary>
    public void ChangeToNextStrengthen()
    {
        curStrongIndex++;
        // A value of -1 marks the end of the element order.
        if (ArtifactDataCenter.GetCurFiveTypeByIndex(curStrongIndex) != -1)
        {
            SetStrengthenInfo(ArtifactDataCenter.GetCurFiveTypeByIndex(curStrongIndex));
        }
    }

    public void SetStrengthenInfo(int fiveType)
    {
        // The five-element type returned for the index is used directly as the index into both
        // StrengPropList lists; the kind comes from the new data.
        SetStrengthenChangeAnim(newArtifactData.StrengPropList[fiveType].propKind, oldArtifactData.StrengPropList[fiveType].propExp, newArtifactData.StrengPropList[fiveType].propExp, oldArtifactData.StrengPropList[fiveType].propLevel, newArtifactData.StrengPropList[fiveType].propLevel);
    }

    private void SetStrengthenChangeAnim(int propType, int oldExp, int newExp, int oldLv, int newLv)
    {
        // Maps propType 1 to 5 to slots 0 to 4; any other type updates no slot.
        switch (propType)
        {
            case 1: strengthenAttCtrlList[0].SetData(propType, oldExp, newExp, oldLv, newLv); break;
            case 2: strengthenAttCtrlList[1].SetData(propType, oldExp, newExp, oldLv, newLv); break;
            case 3: strengthenAttCtrlList[2].SetData(propType, oldExp, newExp, oldLv, newLv); break;
            case 4: strengthenAttCtrlList[3].SetData(propType, oldExp, newExp, oldLv, newLv); break;
            case 5: strengthenAttCtrlList[4].SetData(propType, oldExp, newExp, oldLv, newLv); break;
        }
    }

    public void OnOnceBtnClick()
    {
        // The required count is the per-step amount times a constant multiplier, so
        // intensiveItmeNum 2 with a multiplier of 10 needs 20. If that exceeds the owned count,
        // the item source panel opens instead of a request being sent.
        if (artifactGradeVO.intensiveItmeNum * StaticDataCenter.GetConstVO().artifactenhanceitemcost > ownCount)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", artifactGradeVO.intensiveItmeID, EItemType.NormalItem);
        }
        else
        {
            ArtifactCGMessage.CG_Streng_Artifact(artifactDataInfo.artifactBagInfo.artifactKey, 1);
        }
    }

    public void OnTenBtnClick()
    {
        // Same check as the single step, using the ten-step multiplier.
        if (artifactGradeVO.intensiveItmeNum * StaticDataCenter.GetConstVO().artifactenhanceitemcost2 > ownCount)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", artifactGradeVO.intensiveItmeID, EItemType.NormalItem);
        }
        else
        {
            ArtifactCGMessage.CG_Streng_Artifact(artifactDataInfo.artifactBagInfo.artifactKey, 10);
        }
    }

    public void OnOneHundredBtnClick()
    {
        // Same check as the single step, using the hundred-step multiplier.
        if (artifactGradeVO.intensiveItmeNum * StaticDataCenter.GetConstVO().artifactenhanceitemcost3 > ownCount)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", artifactGradeVO.intensiveItmeID, EItemType.NormalItem);
        }
        else
        {
            ArtifactCGMessage.CG_Streng_Artifact(artifactDataInfo.artifactBagInfo.artifactKey, 100);
        }
    }
}
