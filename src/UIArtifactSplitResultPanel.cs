/*
 * Confirms splitting an artifact. Opening takes the artifact from obj[0], registers two data
 * callbacks and asks the server for the rewards a split would give. ReceiveShowItem stores and
 * displays those rewards. OnConfirmClick sends the real split only after a non-empty reward list
 * has arrived, and ReceiveSplitResult then closes the panel and spawns the success tip. Closing
 * removes both callbacks.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIArtifactSplitResultPanel : UIPanelCtrlBase
{
    public UILabel lblNotice;
    public GameObject splitEffectWord;
    public Transform splitEndPoint;
    public AwardGridCtrl awardGridCtrl;

    private ArtifactDataInfo artifactDataInfo;
    private List<RewardData> rewardDataList = new List<RewardData>();

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        if (obj.Length > 0)
        {
            // Without an argument the field keeps its previous value, and its key is still read
            // below.
            artifactDataInfo = (ArtifactDataInfo)obj[0];
        }
        lblNotice.text = StormLocalization.Get("ArtifactSplitResultShow");
        // Both callbacks are registered before the show request is sent, so its reply can reach
        // ReceiveShowItem.
        DynamicDataCenter.RequestData(EmDataType.ArtifactSplit, ReceiveSplitResult);
        DynamicDataCenter.RequestData(EmDataType.ArtifactSplitShowItem, ReceiveShowItem);
        ArtifactCGMessage.CG_Resolve_Show_Artifact(artifactDataInfo.artifactBagInfo.artifactKey);
    }
    
    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.ArtifactSplit, ReceiveSplitResult);
        DynamicDataCenter.RemoveCallBack(EmDataType.ArtifactSplitShowItem, ReceiveShowItem);
    }

    private void ReceiveSplitResult(params object[] paras)
    {
        if (paras.Length < 1) return;
        // The panel closes first, and the success tip is then parented to this panel's transform.
        CloseClick();
        OnRefineSucced();
    }

    private void ReceiveShowItem(params object[] paras)
    {
        if (paras.Length < 1) return;
        GC_Resolve_Show_Artifact_Msg data = (GC_Resolve_Show_Artifact_Msg)paras[0];
        // The list reference is replaced, not copied, and its count gates OnConfirmClick.
        rewardDataList = data.rewardDatas;
        awardGridCtrl.ShowAwards(rewardDataList);
    }

    /// <summary>
    /// 分解成功
    /// </summary>
    private void OnRefineSucced()
    {
        GameObject splitWord = Instantiate(splitEffectWord);
        splitWord.transform.parent = transform;
        splitWord.transform.localScale = new Vector3(1, 1, 1);
        UIEquipEnhanceSuccessTips successTip = splitWord.GetComponent<UIEquipEnhanceSuccessTips>();
        successTip.ShowTips(StormLocalization.Get("Artifact_Split_Success"), splitEndPoint);
    }

    //确定
    public void OnConfirmClick()
    {
        // An empty or not-yet-received reward list keeps the button from sending the split.
        if (rewardDataList.Count > 0)
        {
            ArtifactCGMessage.CG_Resolve_Artifact(artifactDataInfo.artifactBagInfo.artifactKey);
        }
    }
}
