/*
 * Shows one points chest on the daily-task panel. SetInfo takes the chest's status from
 * DailyTaskDatacenter, shows the required points, the first reward slot and an opened marker, and
 * plays a glow only while the chest can be opened. Clicking the chest hands it to the owning
 * panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIDailyTaskBox : MonoBehaviour
{
    public dailychestTemplateVO tmplData;
    public UILabel numLabel;
    public AwardCtrl awardCtrl;

    public GameObject awardedObj;

    public BoxStaus status;

    public UIParticleEffect canReceivedEffect;
    public UIWidget effectWidget;

    UIDailyTaskPanel dailyTaskPanel;

    public void SetInfo(dailychestTemplateVO tmpl, UIDailyTaskPanel panel)
    {
        // Stops the glow first so that it runs again only if the new status is CanOpen.
        StopEffect();

        this.tmplData = tmpl;
        this.dailyTaskPanel = panel;

        BoxStaus oldStatus = this.status;

        status = DailyTaskDatacenter.GetBoxStatus(tmpl.id);

        awardedObj.SetActive(status == BoxStaus.Opened);

        numLabel.text = tmplData.code.ToString();

        RewardData data = new RewardData();
        data.rewardId = tmpl.id1;
        data.rewardKind = tmpl.type1;
        data.rewardCount = tmpl.num1;
        awardCtrl.SetRewardData(data, false, false, 0f);
        if (awardCtrl.IconCtrl != null && awardCtrl.IconCtrl.lblNumber != null)
        {
            // Prefixes the count that SetRewardData wrote, so "5" becomes "x5".
            awardCtrl.IconCtrl.lblNumber.text = "x" + awardCtrl.IconCtrl.lblNumber.text;
        }

        if (status == BoxStaus.CanOpen)
        {
            canReceivedEffect.Play();
        }
        else
        {
            canReceivedEffect.Stop(false);
        }
    }

    System.Collections.IEnumerator DelaySetEffect()
    {
        yield return new WaitForSeconds(0.35f);

        if (status == BoxStaus.CanOpen)
        {
            canReceivedEffect.Play();
        }
        else
        {
            canReceivedEffect.Stop(false);
        }
    }

    public void StopEffect()
    {
        canReceivedEffect.Stop(false);
    }

    public void OnBoxClick()
    {
        dailyTaskPanel.ShowBoxRewardPanel(this);
    }
}
