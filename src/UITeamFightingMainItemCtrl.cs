/*
 * Loop-scroll cell for one team-fight type. It shows the type's name, open-day text and picture,
 * plus an overlay when the type is not open today by server time. The enter button works only on
 * open days and only for the centred cell. It opens the team panel if the player already has a
 * team, and otherwise the level panel for this type.
 */
using UnityEngine;

public class UITeamFightingMainItemCtrl : UIScrollLoopItemCtrlBase
{
	public UILabel nameLabel;
	public UILabel openDayLabel;
	public UITextureCtrl textureCtrl;
    public UITextureCtrl notOpenTextureCtrl;
    public UIButton3 enterBtn;

    TeamFightingTemplateVO teamVO;
    bool isChoose;
    private bool isTodayOpen = false;

    public override void SetDataInfo(object mDataBase)
    {
        base.SetDataInfo(mDataBase);
        teamVO = mDataBase as TeamFightingTemplateVO;

        isTodayOpen = false;

        if (teamVO != null)
        {
            nameLabel.text = StormLocalization.Get(teamVO.teamNameId1);
            openDayLabel.text = StormLocalization.Get(teamVO.openNameId);
            textureCtrl.SetTexture(teamVO.teamTypePic);
            notOpenTextureCtrl.SetTexture(teamVO.teamTypePic);

            // 判断当前队伍是否为当天开启
            string[] weekArray = teamVO.openWeek.Split(',');
            // DayOfWeek counts Sunday as 0 through Saturday as 6, while openWeek uses 1 to 7
            // starting from Monday, so 7 is mapped to 0. For example, "1,3,7" matches on a Sunday
            // through the 7. An entry that fails to parse leaves weekNum at 0 and so matches
            // Sunday.
            int curWeek = (int)SystemDataCenter.GetServerDateTime().DayOfWeek;
            for (int i = 0; i < weekArray.Length; i++)
            {
                int weekNum = 0;
                int.TryParse(weekArray[i], out weekNum);
                if (weekNum == 7) weekNum = 0;  // 策划给的数据是从周一到周天
                if (curWeek == weekNum)
                {
                    isTodayOpen = true;
                    break;
                }
            }
        }

        // A null template leaves isTodayOpen false, so the not-open overlay shows.
        notOpenTextureCtrl.gameObject.SetActive(!isTodayOpen);
    }

    public override void SetSelectState(bool isCenter)
    {
        base.SetSelectState(isCenter);
        // isChoose is true only while this cell is the centred one, so OnEnterBtnClick ignores
        // taps on other cells.
        isChoose = isCenter;
    }

    // 进入副本
    public void OnEnterBtnClick()
    {
        if (isTodayOpen)
        {
            if (teamVO != null && isChoose)
            {
                // 判断队伍内是否有队伍了，之后进入UITeamFightingTeamPanel，否则继续选择变身面板
                if (TeamFightingDataCenter.teamId > 0)
                {
                    UIPanelManagerLocal.instance.OpenPanel("City/TeamFightingTeamPanel");
                }
                else
                {
                    // UITeamFightingInstancePanel._OnOpen reads teamType as a boxed int.
                    UIPanelManagerLocal.instance.OpenPanel("City/TeamFightingInstancePanel", teamVO.teamType);
                }
            }
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("TeamFightingTeamPanel_TodayNotOpen"), true, "ffffff");
        }
    }
}
