/*
 * Fills whichever club labels are assigned and skips null ones. The member label shows the count
 * over the cap from the club template for that level.
 */
using UnityEngine;

public class ClubNameCtrl : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel lvLabel;
    public UILabel memberNumberLabel;
    public GameObject selftMark;

    public void SetData(string clubName, int lv, int memberNumber, bool showSelfMark)
    {
        if (nameLabel != null)
        {
            nameLabel.text = clubName;
        }
        if (lvLabel != null)
        {
            lvLabel.text = "Lv." + lv;
        }

        if (memberNumberLabel != null)
        {
            // The template is looked up by club level, so the member cap changes with lv.
            ClubTemplateVO templateVO = ClubTemplateVODataCenter.GetTemplateVO(lv);
            memberNumberLabel.text = string.Format("{0}/{1}", memberNumber, templateVO.clubNum);
        }

        if (selftMark != null)
        {
            selftMark.SetActive(showSelfMark);
        }
    }
}
