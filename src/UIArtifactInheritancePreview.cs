/*
 * Confirmation panel opened with the current artifact, the target and the cost. On open it sends a
 * browse request for both keys, and when the preview reply arrives it fills the left and right
 * sides with the before and after states from the reply. Confirming checks the diamond balance and
 * sends the transmit request; the tip callback plays a success effect. The two callbacks
 * registered in _OnOpen are removed in _OnClose.
 */
using UnityEngine;

public class UIArtifactInheritancePreview : UIPanelCtrlBase
{
    private ArtifactDataInfo curArtifactDataInfo;

    public UIArtifactRefineProperty curRefineProperty;

    public UIArtifactFiveElementsProperty curFiveProperty;

    public UILabel lblCurSkillDes;

    public UIIconCtrl curUIIcon;

    private ArtifactDataInfo nextArtifactDataInfo;

    public UIArtifactRefineProperty nextRefineProperty;

    public UIArtifactFiveElementsProperty nextFiveProperty;

    public UILabel lblNextSkillDes;

    public UIIconCtrl nextUIIcon;

    public GameObject inheritEffectWord;
    public Transform inheritEndPoint;
    private int curInheritanceCost;

    public UILabel lblInheritanceConsume;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        // Argument order must be [0] current artifact, [1] target artifact, [2] int cost, as sent
        // by UIArtifactInheritancePanel.OnClickInheritance.
        this.curArtifactDataInfo = (ArtifactDataInfo)obj[0];
        this.nextArtifactDataInfo = (ArtifactDataInfo)obj[1];
        this.curInheritanceCost = (int)obj[2];

        DynamicDataCenter.RequestData(EmDataType.ArtifactInheritTip, ReceiveInheritResult, true);
        DynamicDataCenter.RequestData(EmDataType.ArtifactInheritPrew, new DynamicDataCenter.DataReceiveDelegate(this.UIArtifactUI), true);
        ArtifactCGMessage.CG_Show_Browse_Artifact(this.curArtifactDataInfo.artifactBagInfo.artifactKey, this.nextArtifactDataInfo.artifactBagInfo.artifactKey, true);
    }

    protected override void _OnClose()
    {
        base._OnClose();

        DynamicDataCenter.RemoveCallBack(EmDataType.ArtifactInheritTip, ReceiveInheritResult);
        // A new delegate over the same method still matches the registered one, because C#
        // delegate equality compares target and method.
        DynamicDataCenter.RemoveCallBack(EmDataType.ArtifactInheritPrew, new DynamicDataCenter.DataReceiveDelegate(this.UIArtifactUI));
    }

    void ReceiveInheritResult(params object[] obj)
    {
        if (obj.Length > 0)
            OnInheritSucced();
    }

    public void OnInheritSucced()
    {
        // The effect is parented under this panel and its scale set to one before the tip is shown
        // moving toward inheritEndPoint.
        GameObject wordObj = Instantiate(inheritEffectWord);
        wordObj.transform.parent = gameObject.transform;
        wordObj.transform.localScale = new Vector3(1, 1, 1);
        UIEquipEnhanceSuccessTips successTips = wordObj.GetComponent<UIEquipEnhanceSuccessTips>();
        successTips.ShowTips(StormLocalization.Get("Artifact_Inherit_Success"), inheritEndPoint);
    }

    //接收请求预览传承返回信息
    private void UIArtifactUI(params object[] obj)
    {
        if (obj.Length <= 0)
            return;

        // obj[0] is the browse reply; its from and to artifacts are converted to ArtifactDataInfo
        // for display.
        GC_Show_Browse_Artifact_Msg msg = (GC_Show_Browse_Artifact_Msg)obj[0];
        SetArtifactData(ArtifactDataCenter.TurnArtifactDataType(msg.formArtifact), ArtifactDataCenter.TurnArtifactDataType(msg.toArtifact));
    }

    void SetArtifactData(ArtifactDataInfo left, ArtifactDataInfo right)
    {
        //左边数据赋值
        curRefineProperty.SetRefineProperty(left, false);
        curFiveProperty.SetFiveProperty(left);
        lblCurSkillDes.text = ArtifactDataCenter.GetArtifactSkillDes(left.artifactTempVO, left.artifactBagInfo.artifactGrade);
        string color = string.Empty;
        // Both names use the quality color for 0, not the artifact's grade.
        color = MUtils.GetHeroQualityColor(0) + StormLocalization.Get(left.artifactTempVO.artifactName) + "[-]";
        curUIIcon.SetInfo(color, 0, left.artifactTempVO.Icon, left.artifactBagInfo.artifactGrade, 0,
            null, false);

        //右边数据赋值
        nextRefineProperty.SetRefineProperty(right);
        nextFiveProperty.SetFiveProperty(right);
        lblNextSkillDes.text = ArtifactDataCenter.GetArtifactSkillDes(right.artifactTempVO, right.artifactBagInfo.artifactGrade);
        string rightcolor = string.Empty;
        rightcolor = MUtils.GetHeroQualityColor(0) + StormLocalization.Get(right.artifactTempVO.artifactName) + "[-]";
        nextUIIcon.SetInfo(rightcolor, 0, right.artifactTempVO.Icon, right.artifactBagInfo.artifactGrade, 0,
            null, false);

        //消耗数据
        lblInheritanceConsume.text = curInheritanceCost.ToString();
    }

    public void OnClickInheritance()
    {
        // A cost above the diamond balance opens the diamond source panel instead of sending; a
        // cost equal to the balance goes through.
        if(curInheritanceCost > RoleDataCenter.roleInfoData.roleResBean.diamond)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, EItemType.Diamond);

            return;
        }
        ArtifactCGMessage.CG_Transmit_Artifact(curArtifactDataInfo.artifactBagInfo.artifactKey, nextArtifactDataInfo.artifactBagInfo.artifactKey, true);
    }
}
