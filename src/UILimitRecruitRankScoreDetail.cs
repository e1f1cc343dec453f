/*
 * Fills one ranking row, either from a grid item's LimitRecruitRankBean or from the player's own
 * LimitRecruitMyRankInfoBean. Top ranks show an icon from CommonDefine.RankingNumIcon, indexed by
 * the rank itself, and other ranks show the number as text.
 */
using UnityEngine;

public class UILimitRecruitRankScoreDetail : UISuperGridItemCtrl
{
    public UIImageCtrl rankImage;
    public UILabel rankNumLabel;
    public UILabel rankNameLabel;
    public UILabel rankScoreLabel;
    private LimitRecruitRankBean limitRacruitRankBean;
    public override void SetInfo(UISuperGridItemInfo data)
    {
        limitRacruitRankBean = data.mDataBase as LimitRecruitRankBean;
        if (limitRacruitRankBean == null)
        {
            return;
        }
        // A rank of 3 picks RankingNumIcon[3]; rank 4 and above shows the number instead of an
        // icon.
        if (limitRacruitRankBean.rank <= 3)
        {
            rankImage.gameObject.SetActive(true);
            rankNumLabel.gameObject.SetActive(false);
            rankImage.SetImage(CommonDefine.RankingNumIcon[limitRacruitRankBean.rank]);
        }
        else
        {
            rankImage.gameObject.SetActive(false);
            rankNumLabel.gameObject.SetActive(true);
            rankNumLabel.text = limitRacruitRankBean.rank.ToString();
        }
        rankNameLabel.text = limitRacruitRankBean.roleName.ToString();
        rankScoreLabel.text = limitRacruitRankBean.score.ToString();
    }

    public void SetInfo(LimitRecruitMyRankInfoBean data)
    {
        if (data == null)
        {
            return;
        }
        // The label's first child sprite is shown again on every call, because the not-ranked case
        // hides it and this widget is reused.
        UISprite[] spriteList = rankNumLabel.gameObject.GetComponentsInChildren<UISprite>();
        if (spriteList != null && spriteList.Length > 0)
        {
            spriteList[0].gameObject.SetActive(true);
        }
        if (data.rank <= 3 && data.rank > 0)
        {
            rankImage.gameObject.SetActive(true);
            rankNumLabel.gameObject.SetActive(false);
            rankImage.SetImage(CommonDefine.RankingNumIcon[data.rank]);
        }
        else if (data.rank == -1)
        {
            rankImage.gameObject.SetActive(false);
            rankNumLabel.gameObject.SetActive(true);
            rankNumLabel.text = StormLocalization.Get("Limit_recruit_noinrank");
            if (spriteList != null && spriteList.Length > 0)
            {
                spriteList[0].gameObject.SetActive(false);
            }
        }
        else
        {
            rankImage.gameObject.SetActive(false);
            rankNumLabel.gameObject.SetActive(true);
            rankNumLabel.text = data.rank.ToString();
        }
        // The name comes from the local role rather than from the bean.
        rankNameLabel.text = RoleDataCenter.roleInfoData.roleInfoBean.name;
        rankScoreLabel.text = data.score.ToString();
    }
}
