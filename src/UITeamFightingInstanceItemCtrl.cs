/*
 * Grid cell for one team-fight level; it shows the level's localized name and a selected
 * background. The selected flag lives in the grid item info passed to SetInfo, which
 * UITeamFightingInstancePanel also writes directly.
 */
using UnityEngine;

public class UITeamFightingInstanceItemCtrl : UISuperGridItemCtrl
{
    public UILabel lblContent;

    public GameObject bgSelected;
    public GameObject bgEnable;
    public GameObject bgDisable;

    public TeamFightingTemplateVO teamVO;
    private UISuperGridItemInfo myData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        base.SetInfo(data);
        myData = data;

        // Data of another type leaves teamVO null and the label unchanged.
        teamVO = data.mDataBase as TeamFightingTemplateVO;
        if (teamVO != null)
            lblContent.text = StormLocalization.Get(teamVO.teamNameId2);

        bgEnable.SetActive(true);
        bgDisable.SetActive(false);

        bgSelected.SetActive(myData.bSelectedState);
    }

    /// <summary>
    /// Needs SetInfo to have run first, since the flag is written into myData.
    /// </summary>
    public override void SetSelectedState(bool tf)
    {
        myData.bSelectedState = tf;
        bgSelected.SetActive(myData.bSelectedState);
    }
}
