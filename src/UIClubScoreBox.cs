/*
 * Draws one club score reward box from a ClubScoreData. Only the Finished state shows the opened
 * box; every other state shows the closed one. Reached turns on the ready effect and the red
 * point. A change from Reached to Finished between two SetData calls plays the open effect. The
 * label shows fetchedTimes over clubNum from the current club level's template, and a click opens
 * the box reward panel with the stored data.
 */
using UnityEngine;

public class UIClubScoreBox : MonoBehaviour
{
    public GameObject closeBoxGo;
    public GameObject openBoxGo;
    public UILabel numLabel;
    public UILabel fectedTimesLabel;
    public ParticleSystem openEffect;
    public ParticleSystem readyEffect;
    public GameObject redpoint;

    private ClubScoreRewardState status;
    private ClubScoreData data;

    public void SetData(ClubScoreData data)
    {
        // The previous state is kept so that the Reached to Finished change can be detected below.
        ClubScoreRewardState oldState = status;
        status = data.state;
        // The red point is cleared first and only turned back on for Reached.
        redpoint.SetActive(false);
        this.data = data;
        if (data.state == ClubScoreRewardState.UnReach)
        {
            openBoxGo.SetActive(false);
            closeBoxGo.SetActive(true);
        }
        else if (data.state == ClubScoreRewardState.Reached)
        {
            openBoxGo.SetActive(false);
            closeBoxGo.SetActive(true);
        }
        else if (data.state == ClubScoreRewardState.Finished)
        {
            openBoxGo.SetActive(true);
            closeBoxGo.SetActive(false);
        }
        else 
        {
            openBoxGo.SetActive(false);
            closeBoxGo.SetActive(true);
        }
        numLabel.text = data.tmpl.scoreGrade.ToString();

        ClubTemplateVO tmpl = ClubTemplateVODataCenter.GetTemplateVO(ClubDataCenter.clubInfo.lv);

        // For example, 2 fetches with a template clubNum of 5 shows "2/5".
        fectedTimesLabel.text = string.Format("{0}/{1}", data.fetchedTimes, tmpl.clubNum);
        if (data.state == ClubScoreRewardState.Reached)
        {
            readyEffect.gameObject.SetActive(true);
            readyEffect.Play(true);
            redpoint.SetActive(true);
            openEffect.gameObject.SetActive(false);
        }
        else
        {
            readyEffect.gameObject.SetActive(false);
            readyEffect.Stop(false);
            // The open effect plays only on that transition, not when a box is first set as
            // Finished.
            if (oldState == ClubScoreRewardState.Reached && status == ClubScoreRewardState.Finished)
            {
                openEffect.gameObject.SetActive(true);
                openEffect.Play(true);
            }
        }
    }

    public void OnBoxClick()
    {

        UIClubBoxRewardPanel panel = UIPanelManagerLocal.instance.OpenPanel("Club/ClubBoxRewardPanel") as UIClubBoxRewardPanel;
        // OpenPanel's result is cast with as, so a panel of another type gives null and the click
        // then does nothing.
        if (panel!=null)
        {
            panel.SetInfo(data);
        }
    }
}
