using UnityEngine;

/// <summary>
/// A row of the worship panel's ballot list: when the ballot was cast and its level.
/// </summary>
public class ImpressBallotItem : UISuperGridItemCtrl
{
    public UILabel lblTime;
    public UILabel lblLv;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        base.SetInfo(data);
        BallotBean ballot = ((BallotBeanItemData)data.mDataBase).data;
        lblTime.text = MUtils.GetTimeFormat(ballot.time, true, true, true, true, true, false);
        lblLv.text = ballot.lv.ToString();
    }
}
