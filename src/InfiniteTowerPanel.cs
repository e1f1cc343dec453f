using System.Text;
using UnityEngine;

/// <summary>
/// The tower climb panel over the tower scene: the floor and level reached, the stars of the
/// floor, the resets left, the extra attributes won, the mysterious floor's entry and the sweep
/// result page. InfiniteTowerDataCenter calls it back as the climb messages arrive; its buttons
/// start a challenge, a sweep, a reset or the mysterious floor.
/// </summary>
public class InfiniteTowerPanel : UIPanelCtrlBase
{
    public static InfiniteTowerPanel intance;

    public InfiniteTowerPanelSweepResultPage sweepResultPage;
    public UILabel labelFloor;       // 当前层
    public UILabel labelLevel;       // 当前关
    public UILabel labelStars;       // 已获得星星
    public UILabel labelResetCount;  // 剩余重置次数
    public UILabel labelHistoryMax;  // 历史最高层
    public UILabel labelAttribute;   // 加成属性
    public GameObject mysteriousFloorBtn;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        intance = this;
        sweepResultPage.gameObject.SetActive(false);
        OnClimbInfoAndFloorInfoReceived();
        OnExpandInfoReceived();
    }

    protected override void _OnClose()
    {
        if (intance == this)
        {
            intance = null;
        }
        base._OnClose();
    }

    public void OnClimbInfoReceived()
    {
        GC_Climb_Info_Msg climbInfo = InfiniteTowerDataCenter.climbInfo;
        labelLevel.text = climbInfo.pass.ToString();
        labelResetCount.text = climbInfo.resetcount.ToString();
        labelHistoryMax.text = climbInfo.historymaxpass.ToString();
        int stars = 0;
        foreach (PassStar star in climbInfo.passStarList)
        {
            stars += star.starcount;
        }
        labelStars.text = stars.ToString();
        SetAdditionalAttribute();
    }

    public void OnFloorInfoReceived()
    {
        labelFloor.text = InfiniteTowerDataCenter.floorInfo.steps.ToString();
    }

    public void OnClimbInfoAndFloorInfoReceived()
    {
        OnClimbInfoReceived();
        OnFloorInfoReceived();
    }

    public void OnExpandInfoReceived()
    {
        mysteriousFloorBtn.SetActive(InfiniteTowerDataCenter.expandInfo.hiddenpassstatus == 1);
    }

    /// <summary>
    /// One line per attribute; entries merged into an earlier one (atttype -1) are skipped.
    /// </summary>
    public void SetAdditionalAttribute()
    {
        StringBuilder text = new StringBuilder();
        foreach (AddAtt att in InfiniteTowerDataCenter.climbInfo.addAttList)
        {
            if (att.atttype < 0)
            {
                continue;
            }
            if (text.Length > 0)
            {
                text.Append('\n');
            }
            text.Append(GodBeastDataCenter.GetAttributeName(att.atttype)).Append(" +").Append(att.attvalue);
        }
        labelAttribute.text = text.ToString();
    }

    public void ShowSweepResult(int floor)
    {
        sweepResultPage.gameObject.SetActive(true);
        sweepResultPage.SetData(floor);
    }

    /// <summary>
    /// The bosses wait while the sweep result shows; they are made once it is closed.
    /// </summary>
    public void OnSweepPageClosed()
    {
        InfiniteTowerDataCenter.CreateBossModels();
    }

    public void OnChallengeEasyBtnClicked()
    {
        InfiniteTowerDataCenter.Challenge(1);
    }

    public void OnChallengeNormalBtnClicked()
    {
        InfiniteTowerDataCenter.Challenge(2);
    }

    public void OnChallengeHardBtnClicked()
    {
        InfiniteTowerDataCenter.Challenge(3);
    }

    /// <summary>
    /// The page records the level and stars before the sweep, to show what the sweep added.
    /// </summary>
    public void OnSweepBtnClicked()
    {
        sweepResultPage.Record();
        InfiniteTowerDataCenter.SweepOut();
    }

    public void OnResetBtnClicked()
    {
        InfiniteTowerDataCenter.Reset();
    }

    public void OnMysteriousFloorBtnClicked()
    {
        InfiniteTowerDataCenter.isMysteriousFloorOpened = true;
        InfiniteTowerDataCenter.ChallengeMysteriousFloor();
    }

    /// <summary>
    /// LevelManagerInfiniteTower closes the panel once it has left for the city.
    /// </summary>
    public override void CloseClick()
    {
        LevelManagerInfiniteTower.instance.BackToCity();
    }
}
