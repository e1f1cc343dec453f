/*
 * Runs the survey activity panel. It requests the survey activity's detail, fills in the text,
 * deadline and rewards from the reply, opens the survey link in a web view and claims the reward.
 * _OnOpen registers GetResponse for OperationActivityShowItemDetail data. _OnClose removes that
 * callback and reports the reward button state to the red point system. GetResponse splits the
 * activity notice at its first http into description text and URL. OnSurveyClick opens that URL,
 * and closing the web view reports the questionnaire complete.
 */
using System;
using UnityEngine;

public class SurveyPanel : UIPanelCtrlBase
{
    public UILabel desc;
    public UILabel deadLineTime;
    public UILabel tip;
    public UIButton3 rewardBtn;
    public UIIconCtrl[] rewardsIcon;
    public GameObject webViewBG;

    string surveyUrl;
    OperationActiviyData activityData;

    WebViewManager webView;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        DynamicDataCenter.RequestData(EmDataType.OperationActivityShowItemDetail, GetResponse);
        // This local hides the activityData field, which stays unset until GetResponse fills it.
        OperationActiviyData activityData = OperationActivityDataCenter.GetActivityByTYpe(ActivityType.SURVEY);
        if (activityData!=null)
        {
            ActivityCGMessage.CG_Show_ActivityDetail(activityData.activityListData.activityId);
        }
        else
        {
            TDDebug.LogUI("SurveyPanel has no GM data response.");
        }


        webViewBG.SetActive(false);

        // webView is only fetched here, so the web view handlers depend on _OnOpen having run.
        webView = WebViewManager.GetInstance();
    }

    void GetResponse(params object[] paras)
    {
        // Empty replies, and replies of another type, are logged and ignored, and the previous
        // text stays.
        if (paras == null || paras.Length <= 0)
        {
            TDDebug.LogUI("SurveyPanel.GetResponse has no response. (ActivityCGMessage.CG_Show_ActivityDetail)");
            return;
        }

        if (!(paras[0] is OperationActiviyData))
        {
            TDDebug.LogUI("SurveyPanel.GetResponse got different DATA response."+ paras[0].GetType());
            return;
        }

        activityData = paras[0] as OperationActiviyData;
                
        tip.text = "[4DFF30FF]" + activityData.activityListData.activityName + "[-]";

        // Text before the first http becomes the description, and the rest of the notice becomes
        // the URL. For example, 8 characters followed by a link give an 8-character description
        // and a URL that starts at http.
        int index = activityData.activityListData.activityNotice.IndexOf("http");
        string b;
        string url;
        if (index != -1)
        {
            b = activityData.activityListData.activityNotice.Substring(0, index);
            url = activityData.activityListData.activityNotice.Substring(index);

        }
        else
        {
            b = activityData.activityListData.activityNotice;
            url = string.Empty;
        }
        desc.text = b;
        surveyUrl = url;

        // endTime is converted with GetDateTimeByJAVALong before it is formatted.
        deadLineTime.text = MUtils.GetTimeStringByCSHARP(MUtils.GetDateTimeByJAVALong(activityData.activityItemDetail.endTime));

        // The button is enabled only when the first item's state equals STATE_ALREADY_GIVEN; an
        // empty item list leaves it disabled and shows no rewards.
        rewardBtn.isEnabled = activityData.activityItemDetail.activityItemBeanList.Count > 0 && activityData.activityItemDetail.activityItemBeanList[0].rewardState == (int)ActivityRewardState.STATE_ALREADY_GIVEN;

        // Rewards come from the first item only. Icons past its reward count are hidden, and
        // rewards past the icon count are not shown.
        if (activityData != null && activityData.activityItemDetail != null && activityData.activityItemDetail.activityItemBeanList.Count > 0)
        {
            ActivityItemBean aitem = activityData.activityItemDetail.activityItemBeanList[0];
            if (aitem != null)
            {
                if (rewardsIcon != null)
                {
                    for (int i = 0; i < rewardsIcon.Length; i++)
                    {
                        if (i < aitem.itemRewardList.Count)
                        {
                            rewardsIcon[i].SetInfo(aitem.itemRewardList[i].rewardId, aitem.itemRewardList[i].rewardKind, aitem.itemRewardList[i].rewardCount);

                            rewardsIcon[i].gameObject.SetActive(true);
                        }
                        else
                        {
                            rewardsIcon[i].gameObject.SetActive(false);
                        }
                    }
                }
            }
            else
            {
                // 问卷调查活动没有后台显示出来！！
                if (rewardsIcon != null)
                {
                    // A null first item hides every reward icon.
                    for (int i = 0; i < rewardsIcon.Length; i++)
                    {
                        rewardsIcon[i].gameObject.SetActive(false);
                    }
                }
                TDDebug.LogUI("SurveyPanel has no reward, check it in GM.");
            }
        }
    }

    protected override void _OnPause()
    {
        base._OnPause();
    }

    protected override void _OnResume()
    {
        base._OnResume();
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.OperationActivityShowItemDetail, GetResponse);
        // Sends 1 if the reward button is enabled, else 0, under the Survey red point name.
        RedPointManager.GetInstance().eventDispatcher.DispatchEvent(EmRedPointType.Survey.ToString(), new object[] { rewardBtn.isEnabled ? 1 : 0 });
    }

    /// <summary>
    /// webview
    /// </summary>
    public void OnSurveyClick()
    {
        // A notice without http leaves surveyUrl empty, so the click only logs.
        if (string.IsNullOrEmpty(surveyUrl))
        {
            TDDebug.LogUI("调查问卷未配链接,请检查后台格式");
            return;
        }
        webViewBG.SetActive(true);
        webView.OpenWebViewCall(surveyUrl,20,20,20,70);
    }

    public void OnReturnExplorer()
    { 
        webView.ReturnWebViewCall();
    }

    public void OnCloseExplorer()
    { 
        webViewBG.SetActive(false);
        webView.CloseWebViewCall();
        // Closing the web view always sends the questionnaire-complete message.
        ActivityCGMessage.CG_Complete_Questionnaire();
    }

    public void OnRewardClick()
    { 
        // Uses the first item's id, so a GetResponse reply with at least one item must have
        // arrived first.
        ActivityCGMessage.CG_Get_ActivityReward(activityData.activityListData.activityId, activityData.activityItemDetail.activityItemBeanList[0].activityItemId, (int)ActivityRewardState.STATE_ALREADY_GIVEN);
    }

}
