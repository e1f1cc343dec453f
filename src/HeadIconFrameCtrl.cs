/*
 * Shows a ladder-rank frame on a head icon for roles ranked first to third, and hides the whole
 * object in every other case.
 */
using UnityEngine;

public class HeadIconFrameCtrl : MonoBehaviour
{
	public UIImageCtrl headIconFrame;
    private bool isHaveHeadFrame = false;

    //设置头像框
    public void SetHeadIconFrame(long roleKey)
    {      
        //判断是否竞技 
        if (RoleDataCenter.IsFunctionOpened((int)EmFunctionID.LadderMatch))
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
            return;
        }

        RankPictureTemplateVO templateVO = null;
        int iLadderPos = LadderDataCenter.GetLadderFromRoleKey(roleKey);
        // Only ladder positions 1 to 3 look up a RankPictureTemplateVO; e.g. position 4 or 0
        // leaves templateVO null and hides the frame.
        if (iLadderPos < 4 && iLadderPos > 0)
        {
            templateVO = RankPictureTemplateVODataCenter.GetTemplateVO(iLadderPos, true);
        }

        if (templateVO == null)
        {
            isHaveHeadFrame = false;
            gameObject.SetActive(false);
        }
        else
        {
            isHaveHeadFrame = true;
            gameObject.SetActive(true);
            headIconFrame.SetImage(templateVO.rankPictureID);
        }
    }

    /// <summary>
    /// Reflects the last SetHeadIconFrame call that got past the ladder check.
    /// </summary>
    public bool GetIsHaveHeadFrame()
    {
        return isHaveHeadFrame;
    }


}
