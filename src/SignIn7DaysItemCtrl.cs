/*
 * Draws one day of the seven-day sign-in page from a day number and a status code. SetData reads
 * the day's template for three rewards and plays or stops each reward's particle effect. It also
 * toggles the sign-in button and marks, and picks the title sprite and day-label outline colour
 * from the status. The button handler sends a seven-day sign-in through SignInLogic.
 */
using UnityEngine;
/// <summary>
/// Sign in7 days item ctrl
/// 7天签到item
/// </summary>
public class SignIn7DaysItemCtrl : MonoBehaviour
{
    #region public members
    public UIIconCtrl[] itemCtrlArray = new UIIconCtrl[3];
    public UILabel signInTitle;
    public GameObject signInBtn;
    public GameObject signedMark;
    public GameObject notSignedMark;
    /// <summary>
    /// 已过期  
    /// </summary>
    public GameObject expiredMark;          //expired 
    /// <summary>
    /// 明天标记
    /// </summary>
    public UILabel tomorrowMark;
    /// <summary>
    /// 标题
    /// </summary>
    public UISprite title;
    /// <summary>
    /// 标题中的天数数
    /// </summary>
    public UILabel lblDay;
    #endregion

    int day;
    /// <summary>
    /// Title sprite names: title2 is used for a signed day, title1 for a day that can be signed
    /// now, and title0 for any other status.
    /// </summary>
    string title0 = "qiri_meidadao_button";
    string title1 = "qiri_keyiling_button";
    string title2 = "qiri_lingguo_button";

    /// <summary>
    /// RGB outline colours in the 0 to 1 range, paired with the title sprites: lan goes with signed
    /// days, lv with days that can be signed, and zi with all other days.
    /// </summary>
    Color zi = new Color(0.54f, 0.275f, 0.655f);        //紫
    Color lv = new Color(0, 0.584f, 0.050f);            //绿
    Color lan = new Color(0.184f, 0.59f, 0.87f);        //蓝
    
    bool isNextOpen;

    public void SetData(int d, int status)
    {
        day = d;
        signInTitle.text = d.ToString();
        Days7CheckinsTemplateVO template = Days7CheckinsTemplateVODataCenter.GetTemplateVO(d);
        if (template != null)
        {
            itemCtrlArray[0].SetInfo(template.itemId1, template.itemType1, template.item1);
            itemCtrlArray[1].SetInfo(template.itemId2, template.itemType2, template.item2);
            itemCtrlArray[2].SetInfo(template.itemId3, template.itemType3, template.item3);
            itemCtrlArray[0].gameObject.SetActive(true);
            itemCtrlArray[1].gameObject.SetActive(true);
            itemCtrlArray[2].gameObject.SetActive(true);
            // Effects run only for days that are neither signed nor expired. An Effect entry equal
            // to 1 turns on the effect for the matching slot, and the length checks let the
            // template list fewer than three flags.
            if (status != SignInLogic.SIGNED_IN_STATE && status != SignInLogic.EXPIRED_STATE)
            {
                //播放特效
                if (template.Effect.Length > 0 && template.Effect[0] == 1)
                {
                    itemCtrlArray[0].GetComponent<UIParticleEffect>().Play();
                }
                if (template.Effect.Length > 1 && template.Effect[1] == 1)
                {
                    itemCtrlArray[1].GetComponent<UIParticleEffect>().Play();
                }
                if (template.Effect.Length > 2 && template.Effect[2] == 1)
                {
                    itemCtrlArray[2].GetComponent<UIParticleEffect>().Play();
                }
            }
            else
            {
                itemCtrlArray[0].GetComponent<UIParticleEffect>().Stop(false);
                itemCtrlArray[1].GetComponent<UIParticleEffect>().Stop(false);
                itemCtrlArray[2].GetComponent<UIParticleEffect>().Stop(false);
            }
        }
        else
        {
            // Without a template all three reward slots are hidden, but the marks and the title
            // below are still set from the status.
            itemCtrlArray[0].gameObject.SetActive(false);
            itemCtrlArray[1].gameObject.SetActive(false);
            itemCtrlArray[2].gameObject.SetActive(false);
        }
        // Total progress is read from the first sign-in record, so signInDataList must hold at
        // least one entry.
        int totalDays = SignInLogic.signInDataList[0].progress;
        //Refresh view
        signInBtn.SetActive((status == SignInLogic.TO_SIGN_IN_STATE));
        signedMark.SetActive((status == SignInLogic.SIGNED_IN_STATE));
        expiredMark.SetActive((status == SignInLogic.EXPIRED_STATE));
        // The tomorrow label shows only for status 9 on the day right after the signed total; for
        // example, with progress 3 only day 4 gets it.
        isNextOpen = status == 9 && (totalDays + 1 == d);
        tomorrowMark.gameObject.SetActive(isNextOpen);

        if (status == SignInLogic.SIGNED_IN_STATE)
        {
            title.spriteName = title2;
            lblDay.effectColor = lan;
        }
        else if (status == SignInLogic.TO_SIGN_IN_STATE)
        {
            title.spriteName = title1;
            lblDay.effectColor = lv;
        }
        else
        {
            title.spriteName = title0;
            lblDay.effectColor = zi;
        }
    }

    public void OnSignInBtnClicked()
    {
        print("OnSignInBtnClicked");
        SignInLogic.SignedIn(SignInLogic.SEVEN_DAY_SIGN_IN_TYPE);
    }
}
