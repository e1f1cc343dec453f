/*
 * Shows the VIP level and the score progress within the current level band, from one level's
 * vipIntegral to the next. Below max level it also shows the score still needed and the next
 * level; at max level it shows a tip instead.
 */
using UnityEngine;

public class VipScoreCtrl : MonoBehaviour
{
    public UIVIPCtrl curLevel;//当前等级
    public UIVIPCtrl nextLevel;//下一等级

    public UILabel vipScore;//但前积分/下一等级积分
    public UILabel upgradeMoney;//升级需要多少钱
    public UISlider scoreSlider;//积分进度条

    public GameObject nextLevelInfoGroup;//不是最高等级显示这个
    public GameObject maxLevelTip;//最高等级显示提示

    public void SetData()
    {
        int curVipLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        int curVipScore = RoleDataCenter.roleInfoData.roleInfoBean.vipIntegral;

        curLevel.SetVIP(curVipLv);

        int maxVipLv = StaticDataCenter.GetConstVO().vip;
        int minScore=0;
        int maxScore=0;
        VipTemplateVO minTmpl=null;
        VipTemplateVO maxTmpl=null;

        // Level 0 has no lower template, so its band starts at score 0. At max level the band runs
        // from the previous level to the current one.
        if (curVipLv == 0)    //添加0级VIP处理    
        {
            maxTmpl = VipTemplateVODataCenter.GetTemplateVO(curVipLv + 1, true);
        }
        else  if (curVipLv<maxVipLv)
        {
            minTmpl = VipTemplateVODataCenter.GetTemplateVO(curVipLv, true);
            maxTmpl = VipTemplateVODataCenter.GetTemplateVO(curVipLv + 1, true);
        }
        else
        {
            minTmpl = VipTemplateVODataCenter.GetTemplateVO(curVipLv - 1, true);
            maxTmpl = VipTemplateVODataCenter.GetTemplateVO(curVipLv, true);
        }
        if (minTmpl != null)
        {
            minScore = minTmpl.vipIntegral;
        }
        if (maxTmpl != null)
        {
            maxScore = maxTmpl.vipIntegral;
        }
        // For example, level 2 needs 100, level 3 needs 300 and the score is 180. The label shows
        // 80/200, the slider is 0.4 and 120 is still needed.
        int dif = maxScore-minScore;
        int curlvscore = curVipScore - minScore;
        vipScore.text = string.Format("{0}/{1}",curlvscore,dif);
        scoreSlider.value = (float)curlvscore /dif ;

        // At max level the label and slider still use the last band, but the next-level group is
        // hidden.
        if (curVipLv < maxVipLv)
        {
            nextLevelInfoGroup.SetActive(true);
            maxLevelTip.SetActive(false);
            upgradeMoney.text = (dif - curlvscore).ToString();
            nextLevel.SetVIP(curVipLv + 1);
        }
        else
        {
            nextLevelInfoGroup.SetActive(false);
            maxLevelTip.SetActive(true);
        }
    }
}
