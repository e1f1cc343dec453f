/*
 * Shows an empty-state tip text and image taken from the template with id goToID, and loads them
 * again on each enable. The button parses the template's jump target as "panelName" or
 * "panelName,index". It checks the function gates, then opens the target panel, or starts the club
 * flow for a club panel when the player is outside the club.
 */
using UnityEngine;

public class UIEmptyGoToCtrl : MonoBehaviour
{
    /// <summary>
    /// 跳转ID
    /// </summary>
    public int goToID;
    /// <summary>
    /// 文本提示
    /// </summary>
    public UILabel emptyTip;
    /// <summary>
    /// 提示栏图片
    /// </summary>
    public UITextureCtrl photoTexture;

    EmptyGoToTemplateVO gotoVO;

    void OnEnable()
    {
        SetData();
    }

    void SetData()
    {
        // gotoVO stays null when no template matches. ClickGoToBtn then throws, and its catch logs
        // the exception.
        gotoVO = EmptyGoToTemplateVODataCenter.GetTemplateVO(goToID);
        if (gotoVO != null)
        {
            if (emptyTip != null)
            {
                emptyTip.text = StormLocalization.Get(gotoVO.textContent);
            }
            if (photoTexture != null)
            {
                photoTexture.SetTexture(gotoVO.imageID);
            }
        }
        else
        {
            UnityEngine.Debug.LogError("EmptyGoToTemplateVO is Null!");
        }
    }

    public void ClickGoToBtn()
    {
        try
        {
            string gotoID = gotoVO.gotoId;

            int gotoIndex = -1;
            string panelname = string.Empty;
            // Example: "Shop,2" opens Shop with index 2. "Shop" leaves the index at -1 and opens
            // Shop with no argument. An index of 0 or less also opens without one.
            string[] arrayGoToID = gotoID.Split(',');
            if (arrayGoToID.Length > 0)
            {
                panelname = arrayGoToID[0];
                if (arrayGoToID.Length > 1)
                {
                    gotoIndex = PraseInt(arrayGoToID[1], -1);
                }
            }

            if (string.IsNullOrEmpty(panelname))
            {
                return;
            }

            int funcLimitId = 0;
            // An argument that isn't a number leaves funcLimitId at 0.
            int.TryParse(gotoVO.goTo1Argument, out funcLimitId);
            if (!RoleDataCenter.IsFunctionOpenedAndShowTips(funcLimitId, true))
                return;

            if (!UIPanelManagerBase.IsPanelFunctionOpen(panelname, true))
                return;

            if (Main.IsInClub())
            {
                // Inside the club the panel opens without the index.
                UIPanelManagerLocal.instance.OpenPanel(panelname);
            }
            else
            {
                if (UIPanelManagerBase.IsClubPanel(panelname)) //俱乐部的跳转
                {
                    // Outside the club, a club target only asks the server for the club id, and
                    // only when the club function is open. The panel itself is not opened here.
                    if (RoleDataCenter.IsFunctionOpenedAndShowTips(EmFunctionID.Club, false))//检查角色俱乐部是否开启
                    {
                        ClubCGMessage.CG_Get_Club_Id();
                    }
                    return;
                }
                if (gotoIndex > 0)
                {
                    UIPanelManagerLocal.instance.OpenPanel(panelname, gotoIndex);
                }
                else
                {
                    UIPanelManagerLocal.instance.OpenPanel(panelname);
                }
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError(e);
        }

    }

    private int PraseInt(string str, int defValue)
    {
        try
        {
            // Any conversion failure is logged and replaced by defValue.
            return System.Convert.ToInt32(str);
        }
        catch (System.Exception e)
        {
            Debug.LogError("catch an exception below:");
            Debug.LogException(e);

            return defValue;
        }
    }
}
