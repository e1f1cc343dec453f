/*
 * Shows a favor reward box as open or closed by its rewardState, sets its effects and progress
 * text, and on click opens the daily task box award panel with its rewards.
 */
using UnityEngine;

public class UIOperationHappyGoFavorBox : MonoBehaviour {

    public GameObject closeBoxGo;
    public GameObject openBoxGo;
    public UILabel numLabel;
    public ParticleSystem openEffect;
    public ParticleSystem readyEffect;
    BoxStaus status;
    ActivityItemBean scoreBoxInfo;

    public void SetInfo(ActivityItemBean info)
    {
        gameObject.SetActive(true);
        scoreBoxInfo = info;
        // rewardState 2 marks the box Opened; every other value marks it close.
        if (info.rewardState == 2)
            {//已领取
                status = BoxStaus.Opened;
            }else
            {
                status = BoxStaus.close;
            }

        BoxStaus preStatus = status;
        //置资源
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

        //选特效
        if (status == BoxStaus.CanOpen)
        {
            readyEffect.gameObject.SetActive(true);
            readyEffect.Play(true);
            openEffect.gameObject.SetActive(false);
        }
        else
        {
            // Every SetInfo call reaches this branch and hides and stops the ready effect.
            readyEffect.gameObject.SetActive(false);
            readyEffect.Stop(false);
            if (preStatus == BoxStaus.CanOpen && status == BoxStaus.Opened)
            {
                openEffect.gameObject.SetActive(true);
                openEffect.Play(true);
            }
        }

        //置其他状态
        numLabel.text = info.progress;
    }


    public void OnBoxClick()
    {
        UIDailyTaskBoxAwardPanel panel = UIPanelManagerLocal.instance.OpenPanel("City/DailyTaskBoxAwardPanel") as UIDailyTaskBoxAwardPanel;
        // Passes the stored rewards and status, so SetInfo must have run before any click.
        panel.SetInfo(scoreBoxInfo.itemRewardList, status, null);
    }
}
