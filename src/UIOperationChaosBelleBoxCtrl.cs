/*
 * Drives one reward box of the chaos-belle event: claimed and unclaimed markers, requirement
 * labels, and an opening effect when the box can be claimed. SetInfo stores the award, position
 * and click target, resets visuals through UpdateStatus, then reads the current recharge and
 * consumption totals from the panel's static instance, so that instance must be set and its totals
 * stored before boxes are filled. OnClick forwards this box by SendMessage to the handle object,
 * which the panel receives in OnChaosBelleItemClick.
 */
using UnityEngine;

public class UIOperationChaosBelleBoxCtrl : MonoBehaviour
{
    public UILabel lblChargeNum;
    public UILabel lblConsumeNum;
    public GameObject alreadyObj;
    public GameObject notReceiveObj;
    public GameObject openObj;
    public BellesAwardInfo bellesAwardInfo;
    public UIParticleEffect openParticleEffect;
    [HideInInspector]
    public ChaosBellePosType posType;
    /// <summary>
    /// Object that receives clicks; while null, OnClick does nothing.
    /// </summary>
    private GameObject handle;

    public void SetInfo(BellesAwardInfo awardInfo, ChaosBellePosType posType, GameObject handleObj)
    {
        this.posType = posType;
        handle = handleObj;
        bellesAwardInfo = awardInfo;
        UpdateStatus();

        int chargeNum = UIOperationChaosBellePanel.GetInstance().chargeNum;
        int ConsumeNum = UIOperationChaosBellePanel.GetInstance().consumeNum;
        // Both labels first get the "need" text; the switch then hides the unused label for side
        // boxes or replaces both texts for the centre box.
        SetShowText(lblChargeNum, string.Format(StormLocalization.Get("ChaosBelle_NeedNum"), awardInfo.recharge));
        SetShowText(lblConsumeNum, string.Format(StormLocalization.Get("ChaosBelle_NeedNum"), awardInfo.cost));
        switch (posType)
        {
            case ChaosBellePosType.Left:
                SetShowText(lblConsumeNum, string.Empty, false);
                // Left boxes depend only on recharge, right boxes only on consumption, the centre
                // on both: with recharge 500 and consumption 100, a centre box needing 300 and 200
                // stays closed.
                SetEffectOnOff(chargeNum >= bellesAwardInfo.recharge);
                break;
            case ChaosBellePosType.Center:
                SetShowText(lblChargeNum, string.Format(StormLocalization.Get("ChaosBelle_ChargeNum"), awardInfo.recharge));
                SetShowText(lblConsumeNum, string.Format(StormLocalization.Get("ChaosBelle_ConsumeNum"), awardInfo.cost));

                bool canReceive = chargeNum >= bellesAwardInfo.recharge && ConsumeNum >= bellesAwardInfo.cost;
                SetEffectOnOff(canReceive);
                break;
            case ChaosBellePosType.Right:
                SetShowText(lblChargeNum, string.Empty, false);
                SetEffectOnOff(ConsumeNum >= bellesAwardInfo.cost);
                break;
        }
    }

    /// <summary>
    /// A null label is skipped; when isActive is false the label is hidden and its text left
    /// unchanged.
    /// </summary>
    private void SetShowText(UILabel lblShow, string showText = "", bool isActive = true)
    {
        if (lblShow != null)
        {
            lblShow.gameObject.SetActive(isActive);
            if (!isActive) { return; }
            lblShow.text = showText;
        }
    }

    private void SetEffectOnOff(bool isOpen)
    {
        // Requires the NotReceive status as well, so a claimed box stays closed even when the
        // totals are met.
        if (isOpen && bellesAwardInfo.status == (int)ChaosBelleStatusType.NotReceive)
        {
            openObj.SetActive(true);
            openParticleEffect.Play();
        }
        else
        {
            openObj.SetActive(false);
            openParticleEffect.Stop(false);
        }
    }

    /// <summary>
    /// Clears every marker and the effect, then shows one marker by status; any other status shows
    /// none. Calling this after a claim therefore also stops the opening effect.
    /// </summary>
    public void UpdateStatus()
    {
        alreadyObj.SetActive(false);
        notReceiveObj.SetActive(false);
        openObj.SetActive(false);
        openParticleEffect.Stop(false);

        switch (bellesAwardInfo.status)
        {
            case (int)ChaosBelleStatusType.NotReceive:
                notReceiveObj.SetActive(true);
                break;
            case (int)ChaosBelleStatusType.Received:
                alreadyObj.SetActive(true);
                break;
        }
    }

    public void OnClick()
    {
        if (handle == null) { return; }
        handle.SendMessage("OnChaosBelleItemClick", this, SendMessageOptions.DontRequireReceiver);
    }
}
