/*
 * Sets up a sweep of a cleared stage. _OnOpen takes the stage template, a used count and a star
 * count. For normal stages the maximum is rePlayTimes minus the used count, and the chosen count
 * starts at that maximum. The add and reduce buttons change the count through a property setter,
 * which refreshes the cost (powerCast times count), the button states and the labels. SaoDang
 * requires three stars and enough stamina before sending the start request with the chosen count.
 */
using UnityEngine;

public class FbSaoDangUIpanel : UIPanelCtrlBase
{
    public UIButton btnReduceTimes;
    public UISprite imgReduce;
    public UIButton btnAddTimes;
    public UISprite imgAdd;
    public UILabel lblSaoDangTimes;
    public UILabel lblSaoDangMaxTimes;
    public UILabel lblConsume;
    private int saoDangTimes;
    private int saoDangMaxTimes;

    /// <summary>
    /// 要扫荡的关卡波数静态数据
    /// </summary>
    private BattleNormalSetVO battleWaveData;

    /// <summary>
    /// 扫荡数量
    /// </summary>
    int SaoDangTimes
    {
        get { return saoDangTimes; }
        set
        {
            // Each change refreshes everything. For example, powerCast 6 and 3 sweeps show a cost
            // of 18. Reduce is disabled only at 0 and add only at the maximum.
            saoDangTimes = value;
            lblConsume.text = (battleWaveData.powerCast * saoDangTimes).ToString();
            if (saoDangTimes == 0)
            {
                btnReduceTimes.isEnabled = false;
                imgReduce.color = Color.gray;
            }
            else
            {
                btnReduceTimes.isEnabled = true;
                imgReduce.color = Color.white;
            }

            if (saoDangTimes == SaoDangMaxTimes)
            {
                btnAddTimes.isEnabled = false;
                imgAdd.color = Color.gray;
            }
            else
            {
                btnAddTimes.isEnabled = true;
                imgAdd.color = Color.white;
            }
            lblSaoDangTimes.text = value.ToString();
        }
    }

    /// <summary>
    /// 扫荡最大次数
    /// </summary>
    int SaoDangMaxTimes
    {
        get { return saoDangMaxTimes; }
        set
        {
            saoDangMaxTimes = value;
            lblSaoDangMaxTimes.text = value.ToString();
        }
    }

    /// <summary>
    /// 星级数量
    /// </summary>
    private int starNum;

    protected override void _OnOpen(params object[] obj)
    {
        battleWaveData = (BattleNormalSetVO)obj[0];
        if (EnumCollection.IsNormal(battleWaveData))
        {
            // For example, rePlayTimes 3 with 1 used gives a maximum of 2. The maximum must be set
            // first, because the SaoDangTimes setter compares against it.
            SaoDangMaxTimes = battleWaveData.rePlayTimes - (int)obj[1];
            SaoDangTimes = saoDangMaxTimes;
        }
        else
        {

        }
        starNum = (int)obj[2];
    }

    /// <summary>
    /// 添加一个次数
    /// </summary>
    public void AddSaoDangTime()
    {
        if (SaoDangTimes == SaoDangMaxTimes)
        {

        }
        else
        {
            SaoDangTimes++;
        }
    }

    /// <summary>
    /// 减少扫荡一次
    /// </summary>
    public void ReduceSaoDangTime()
    {
        // The count can never be reduced below 1 from this button.
        if (SaoDangTimes < 2)
        {

        }
        else
        {
            SaoDangTimes--;
        }
    }

    /// <summary>
    /// 取消按钮事件
    /// </summary>
    public void Cancel()
    {
    }

    /// <summary>
    /// 开始扫荡
    /// </summary>
    public void SaoDang()
    {
        if (starNum < 3)
        {
            // Zero stars means the stage is not yet cleared. One or two stars gets the three-star
            // notice.
            if (starNum == 0)
            {
                MUtils.ShowNotice(StormLocalization.Get("Fb_SaoDang_PassWave_First"), gameObject);
            }
            else
            {
                MUtils.ShowNotice(StormLocalization.Get("Fb_SaoDang_PassWave_Need_3Star"), gameObject);
            }
            return;
        }

        // The stamina check compares the total cost against the player's physical value before
        // sending the start request.
        if (battleWaveData.powerCast * saoDangTimes > RoleDataCenter.strengthEnergyInfo.physical)
        {
            UIPopTipsManager.PopText("体力值不足！", true, "ffffff");
        }
        else
        {
            WarCGMessage.CG_War_Start(1, battleWaveData.waveID, SaoDangTimes);
        }
    }

}
