/*
 * Shows one score reward box. Its art is open or closed by status, a ready effect plays while it
 * can be opened, and an open effect plays once when an update moves the box from CanOpen to
 * Opened. The label shows the score threshold. A click opens the daily task box award panel with
 * the box's rewards and status, plus a callback that sends the reward claim for this activity and
 * score ID. SetInfo must run before OnBoxClick, because the click reads the stored info.
 */
using UnityEngine;

public class UILimitRecruitScoreBoxDetail : MonoBehaviour
{
    public GameObject closeBoxGo;
    public GameObject openBoxGo;
    public UILabel numLabel;
    public ParticleSystem openEffect;
    public ParticleSystem readyEffect;

    private BoxStaus status;
    private LimitRecruitScoreBoxInfo limitRecruitScoreBoxInfo;

    public void SetInfo(LimitRecruitScoreBoxInfo info)
    {
        gameObject.SetActive(true);

        limitRecruitScoreBoxInfo = info;

        // The old status is kept before it is overwritten so that the CanOpen to Opened change can
        // be detected. On the first call it is the enum's default value.
        BoxStaus preStatus = status;

        status = info.status;

        if (status == BoxStaus.Opened)
        {
            openBoxGo.SetActive(true);
            closeBoxGo.SetActive(false);
        }
        else
        {
            openBoxGo.SetActive(false);
            closeBoxGo.SetActive(true);
        }

        if (status == BoxStaus.CanOpen)
        {
            readyEffect.gameObject.SetActive(true);
            readyEffect.Play(true);
            openEffect.gameObject.SetActive(false);
        }
        else
        {
            readyEffect.gameObject.SetActive(false);
            readyEffect.Stop(false);

            // The open effect plays only on that change. Other updates that are not CanOpen leave
            // the open effect as it was.
            if (preStatus == BoxStaus.CanOpen && status == BoxStaus.Opened)
            {
                openEffect.gameObject.SetActive(true);
                openEffect.Play(true);
            }
        }

        numLabel.text = info.limitRecruitScoreRewardBean.score.ToString();
    }

    public void OnBoxClick()
    {
        UIDailyTaskBoxAwardPanel panel = UIPanelManagerLocal.instance.OpenPanel("City/DailyTaskBoxAwardPanel") as UIDailyTaskBoxAwardPanel;

        // The claim message is sent only if the panel invokes this callback.
        panel.SetInfo(limitRecruitScoreBoxInfo.limitRecruitScoreRewardBean.rewardList, this.status, () =>
        {
            ActivityCGMessage.CG_Get_ActivityReward(limitRecruitScoreBoxInfo.activityId, limitRecruitScoreBoxInfo.limitRecruitScoreRewardBean.scoreId, 1);
        });
    }
}
