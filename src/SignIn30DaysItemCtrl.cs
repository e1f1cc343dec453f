/*
 * Fills one cell of the 30-day sign-in grid from a SignIn30DaysData. The day's template row
 * supplies either the normal or the luxury reward, chosen by the data's sign-in type. The status
 * decides the marks, the graying and the highlight tween. The chosen reward's id and type are kept
 * in public fields so the panel's click handler can show item tips for this cell.
 */
using UnityEngine;

public class SignIn30DaysItemCtrl : UISuperGridItemCtrl
{
    #region public members
    public UILabel signInTitle;
    public UIIconCtrl itemCtrl;
    public GameObject toSignMark;
    public UISprite signedMark;
    public UISprite bg;
    public UITexture animaTex;
    public TweenAlpha tweener;
    #endregion
    #region produce data
    public SignIn30DaysData myData;
    public int itemId;
    public int itemType;
    int day;

    #endregion

    #region 重载UISuperGridItemCtrl
    public override void SetInfo(UISuperGridItemInfo data)
    {
        myData = (SignIn30DaysData)data.mDataBase;
        day = myData.day;
        signInTitle.text = string.Format(StormLocalization.Get("SignIn_XthDay"), myData.day);
        // If no template exists for the day, itemCtrl is not updated and itemId and itemType keep
        // whatever values they held before.
        Days30CheckinsTemplateVO template = Days30CheckinsTemplateVODataCenter.GetTemplateVO(day);
        if (template != null)
        {
            if (myData.type == SignInLogic.NORMAL_SIGN_IN_TYPE)
            {
                itemCtrl.SetInfo(template.itemId1, template.itemType1, template.item1);
                itemId = template.itemId1;
                itemType = template.itemType1;
            }
            else
            {
                itemCtrl.SetInfo(template.luxuryItemId1, template.luxuryItemType1, template.luxuryItem1);
                itemId = template.luxuryItemId1;
                itemType = template.luxuryItemType1;
            }
        }
        else
        {
            Debug.Log("Days30CheckinsTemplateVO id =  " + day + "is no found");
        }

        // The to-sign mark shows both for a day that can be signed now and for one that needs a
        // recharge. Only the signed state grays the icon, the mark and the background.
        toSignMark.SetActive(((myData.status == SignInLogic.TO_SIGN_IN_STATE) || 
            (myData.status == SignInLogic.NEXT_SIGN_IN_TO_FILL_NEED_RECHARGE_STATE)));
        signedMark.gameObject.SetActive((myData.status == SignInLogic.SIGNED_IN_STATE));
        itemCtrl.gray = (myData.status == SignInLogic.SIGNED_IN_STATE);
        signedMark.gray = (myData.status == SignInLogic.SIGNED_IN_STATE);
        bg.gray = (myData.status == SignInLogic.SIGNED_IN_STATE);

        //播放效果
        if (toSignMark.activeSelf)
        {
            animaTex.alpha = 1;
            tweener.enabled = true;
        }
        else
        {
            animaTex.alpha = 0;
            tweener.enabled = false;
        }
    }

    #endregion
}
