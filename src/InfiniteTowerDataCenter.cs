/*
 * Holds tower climb state from three server messages (climb info, floor info and expand info) and
 * drives the tower panel and boss creation from them. A round trip starts with
 * ResetMsgReceivedStatus, called by the request, sweep and reset paths. Once both the climb
 * message and the floor message have arrived, OnClimbInfoAndFloorInfoBothReceived notifies the
 * panel, clears the flags and tries CreateBossModels. Bosses are created only when the floor
 * differs from the last one seen. Panel callbacks are suppressed while isGoingToFight is true. The
 * challenge methods send the request and record the floor, level and difficulty for the fight that
 * follows.
 */
using UnityEngine;
using System.Collections.Generic;

public class InfiniteTowerDataCenter
{
    public static GC_Climb_Info_Msg climbInfo;
    public static GC_Climb_ExpandInfo_Msg expandInfo;
    public static GC_Climb_StepsInfo_Msg floorInfo;

    public static List<PassStar> preFloorStarList;

    public static bool isGoingToFight;

    public static int challengeFloor;
    public static int challengeLevel;
    public static int challengeDifficulty;

    public static int chalengingHistoryMaxFloor;

    /// <summary>
    /// Defaults let the fields be read before the first server reply; curFloor −1 makes any first
    /// steps value count as a new floor.
    /// </summary>
    static InfiniteTowerDataCenter()
    {
        curFloor = -1;

        climbInfo = new GC_Climb_Info_Msg();
		expandInfo = new GC_Climb_ExpandInfo_Msg();

		floorInfo = new GC_Climb_StepsInfo_Msg ();

        climbInfo.status = 1;
        climbInfo.pass = 1;
        climbInfo.lastresult = 1;

        floorInfo.steps = 1;
    }

    public static void RequirestSeverData()
    {
        ClimbCGMessage.CG_Get_ClimbInfo();
        // Flags are reset after the request is sent. Setting curFloor to −1 makes the next steps
        // message allow boss creation.
        ResetMsgReceivedStatus();
        curFloor = -1;
    }
    public static void ResetMsgReceivedStatus()
    {
        isClimbInfoReceived = false;
        isFloorInfoReceived = false;
        needClimbAndFloorMsg = true;
		couldCreateBoss = false;
    }
    public static void OnClimbInfoReceived(GC_Climb_Info_Msg msg)
    {
        climbInfo = msg;
        isClimbInfoReceived = true;

        // Merges duplicate attribute types in place inside the message's own list.
        MergeSameAttributes(climbInfo.addAttList);

        // preFloorStarList is taken only from the first message with a non-empty list; later
        // messages do not replace it.
        if (preFloorStarList == null &&(msg.upPassStarList.Count > 0))
        {
            preFloorStarList = msg.upPassStarList;            
        }

        if (InfiniteTowerPanel.intance != null && !isGoingToFight)
		{
			InfiniteTowerPanel.intance.OnClimbInfoReceived ();
		}
        // Whichever of the two messages arrives second triggers the combined handler.
        // needClimbAndFloorMsg limits it to one run per reset.
        if (needClimbAndFloorMsg && isClimbInfoReceived && isFloorInfoReceived)
        {
            OnClimbInfoAndFloorInfoBothReceived();
        }
    }
    public static void OnClimbStepsInfoReceived(GC_Climb_StepsInfo_Msg msg)
    {
        floorInfo = msg;
        isFloorInfoReceived = true;

        if (InfiniteTowerPanel.intance != null && !isGoingToFight)
		{
			InfiniteTowerPanel.intance.OnFloorInfoReceived ();
		}
			
		// While a creation is pending the floor is not checked again; for example, curFloor 5 and
		// steps 6 set couldCreateBoss to true and curFloor to 6.
		if (!couldCreateBoss)
		{
			couldCreateBoss = (curFloor != floorInfo.steps);
			curFloor = floorInfo.steps;
		}

        if (needClimbAndFloorMsg && isClimbInfoReceived && isFloorInfoReceived)
        {
            OnClimbInfoAndFloorInfoBothReceived();
        }
    }
	public static void OnClimbInfoAndFloorInfoBothReceived ()
	{
		if (InfiniteTowerPanel.intance != null && !isGoingToFight)
		{
			InfiniteTowerPanel.intance.OnClimbInfoAndFloorInfoReceived ();
		}
		isClimbInfoReceived = false;
		isFloorInfoReceived = false;

		needClimbAndFloorMsg = false;

		CreateBossModels ();
	}
	public static void OnClimbExpandInfoReceived(GC_Climb_ExpandInfo_Msg msg)
	{
        expandInfo = msg;
        if (!isMysteriousFloorOpened)
        {
            // && binds tighter than ||, so the new-open flag stays set once true, or turns true
            // when the status changes to 1. This is checked only while the floor is not marked
            // opened.
            if (isMysteriousFloorNewOpen || mysteriousFloorLastStatu != expandInfo.hiddenpassstatus && expandInfo.hiddenpassstatus == 1)
            {
                isMysteriousFloorNewOpen = true;
            }
            else
            {
                isMysteriousFloorNewOpen = false;
            }
        }
        else
        {
            isMysteriousFloorNewOpen = false;
        }
        mysteriousFloorLastStatu = expandInfo.hiddenpassstatus;


        if (!isInfiniteTreasureOpened)
        {
            // Same sticky rule for the treasure: it becomes new when the last status was 0 and the
            // current status is above 0.
            if (isInfiniteTreasureNewOpen || (infiniteTreasureLastStatu == 0 && expandInfo.preciousstatus > 0))
            {
                isInfiniteTreasureNewOpen = true;
            }
            else
            {
                isInfiniteTreasureNewOpen = false;
            }
        }
        else
        {
            isInfiniteTreasureNewOpen = false;
        }
        infiniteTreasureLastStatu = expandInfo.preciousstatus;

		if (InfiniteTowerPanel.intance != null && !isGoingToFight)
		{
			InfiniteTowerPanel.intance.OnExpandInfoReceived ();
		}
	}

	public static CommonDefine.voidfunc ExpandInfoFunc;

	public static void OnAttriubtesUpdated()
	{
		if (InfiniteTowerPanel.intance != null && !isGoingToFight) 
		{
			InfiniteTowerPanel.intance.SetAdditionalAttribute ();
		}
	}

	public static void OnSweepFinished(GC_Sweep_Steps_Msg msg)
	{		
		if (InfiniteTowerPanel.intance != null && !isGoingToFight)
		{
			InfiniteTowerPanel.intance.ShowSweepResult (floorInfo.steps);
		}
	}

    public static void OnAttainRewardGot(GC_Pass_Reward_Msg msg)
    {
        LayerRewardTemplateVO vo = LayerRewardTemplateVODataCenter.GetTemplateVO(msg.rewardid);
		if (vo == null) 
		{
			return;
		}

		CommonRewardPanel.Clear ();
		if (vo.itemType1 > 0)
		{
			CommonRewardPanel.NewItem (vo.itemType1, vo.itemID1, vo.itemNum1);
		}
        if (vo.itemType2 > 0)
        {
            CommonRewardPanel.NewItem(vo.itemType2, vo.itemID2, vo.itemNum2);
        }
        if (vo.itemType3 > 0)
        {
            CommonRewardPanel.NewItem(vo.itemType3, vo.itemID3, vo.itemNum3);
        }
		CommonRewardPanel.ShowList ();
    }

	#region Opertions
	public static void CreateBossModels()
	{
		if (InfiniteTowerPanel.intance == null)
		{
			return;
		}

		// Creation is skipped with no panel, with nothing pending, during a fight, or while the
		// sweep result is shown. The flag is cleared only after CreateBosses, so a skipped call
		// can succeed later.
		if (!couldCreateBoss || isGoingToFight)
		{
			return;
		}
		
		if (InfiniteTowerPanel.intance.sweepResultPage.gameObject.activeSelf)
		{
			return;
		}

		LevelManagerInfiniteTower.instance.CreateBosses ();
		couldCreateBoss = false;
	}
	public static void Challenge(int difficulty)
	{
        if (!ArenaDataCenter.HasHeroInFormation())
        {
            UIPopTipsManager.PopText(StormLocalization.Get("NoneHeroONTower"), true);
            return;
        }
        ClimbCGMessage.CG_Dekaron_Pass(difficulty);
		isGoingToFight = true;

        // The template id packs floor × 100 + pass × 10 + difficulty; for example, floor 12, pass
        // 3 and difficulty 2 give 1232.
        EndlessDekaronTemplateVO vo = EndlessDekaronTemplateVODataCenter.GetTemplateVO(floorInfo.steps * 100 + climbInfo.pass * 10 + difficulty);
        if (vo != null)
            PvpDataCenter.enemyPower = vo.fightingForce;
		PvpDataCenter.pvpType = EmPVPType.Tower;
        challengeFloor = floorInfo.steps;
        challengeLevel = climbInfo.pass;
        challengeDifficulty = difficulty;
        chalengingHistoryMaxFloor = climbInfo.historymaxpass;
	}

    public static void ChallengeMysteriousFloor()
    {
        if (expandInfo.hiddenpassstatus != 1)
            return;
        MysticalTemplateVO temp = StaticDataCenter.GetMysticalTemplate(expandInfo.hiddenpass);
        ClimbCGMessage.CG_Dekaron_HiddenPass();
        PvpDataCenter.enemyPower = temp.fightingForce;
        PvpDataCenter.pvpType = EmPVPType.Tower;
        // Floor 9999 with level and difficulty 3 is recorded for the hidden floor.
        // chalengingHistoryMaxFloor is not updated here, so CouldSKipPVP compares 9999 with the
        // value stored by the last Challenge.
        challengeFloor = 9999;
        challengeLevel = 3;
        challengeDifficulty = 3;
	}

	public static void SweepOut()
	{
        if (!ArenaDataCenter.HasHeroInFormation())
        {
            UIPopTipsManager.PopText(StormLocalization.Get("NoneHeroONTower"), true);
            return;
        }

		bool canSweepOut = false;
		// A sweep is allowed only when the current floor appears in threeStepList.
		for (int i = 0; i < climbInfo.threeStepList.Count; i++)
		{
			if (climbInfo.threeStepList [i] == floorInfo.steps)
			{
				canSweepOut = true;
				break;
			}
		}
		
		if (!canSweepOut)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("Id_InfiniteTower_CannotSweep"), true);
			return;
		}
		
		ClimbCGMessage.CG_Sweep_Steps ();
		ResetMsgReceivedStatus ();
	}
	public static void Reset()
	{
        // resetcount 0 means no resets are left; the message depends on whether the VIP
        // endlessCount equals the number of cost rows.
        if (climbInfo.resetcount == 0)
        {
            if (RoleDataCenter.GetVipPrivilegeTemplateVo().endlessCount == RestartCostTemplateVODataCenter.instance.array.Length)
            {
                UIPopTipsManager.PopText(StormLocalization.Get("Id_InfiniteTower_CannotReset2"), true);
            }
            else
            {
                UIPopTipsManager.PopText(StormLocalization.Get("Id_InfiniteTower_CannotReset"), true);
            }
			return;
		}
        // The row is resets used + 1; for example, endlessCount 3 with resetcount 3 gives row 1,
        // and with resetcount 1 gives row 3.
        int costRow = RoleDataCenter.GetVipPrivilegeTemplateVo().endlessCount - climbInfo.resetcount + 1;
		RestartCostTemplateVO vo = RestartCostTemplateVODataCenter.GetTemplateVO(costRow);
		if (vo == null)
		{
			return;
		}
		
		// When diamonds are short, the material source panel opens for diamonds and no request is
		// sent.
		if (vo.cost > RoleDataCenter.roleInfoData.roleResBean.diamond)
		{
			UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, EItemType.Diamond);
			return;
		}
		
		ClimbCGMessage.CG_Reset_Climb ();
		ResetMsgReceivedStatus ();
		curFloor = -1;
	}
	public static string GetPassConditionText(int condition, int arg)
	{
		if (condition == 1)
		{
			return string.Format (StormLocalization.Get ("Id_InfiniteTower_PassConditon1"), arg);
		}
		else if (condition == 2)
		{
			return string.Format (StormLocalization.Get ("Id_InfiniteTower_PassConditon2"), arg);
		}
		else if (condition == 3)
		{
			return string.Format (StormLocalization.Get ("Id_InfiniteTower_PassConditon3"), arg);
		}
		else if (condition == 4)
		{
			return string.Format (StormLocalization.Get ("Id_InfiniteTower_PassConditon4"), arg);
		}
		return "Error";
	}
	/// <summary>
	/// Each first occurrence of a type accumulates the values of later duplicates, and those
	/// duplicates are marked −1 rather than removed; for example, [(1,5),(2,3),(1,4)] becomes
	/// [(1,9),(2,3),(−1,4)], so readers must skip negative types.
	/// </summary>
	private static void MergeSameAttributes(List<AddAtt> attList)
	{
		for (int i = 0; i < attList.Count; i++)
		{
			if (attList[i].atttype < 0)
			{
				continue;
			}
			for (int j = i + 1; j < attList.Count; j++)
			{
				if (attList[j].atttype < 0)
				{
					continue;
				}
				if (attList[i].atttype == attList[j].atttype)
				{
					attList[i].attvalue += attList[j].attvalue;
					attList[j].atttype = -1;
				}
			}
		}
	}
	//是否跳过PVP
	public static bool CouldSKipPVP()
	{
        // PvP can be skipped when the historical max floor is at least the floor being challenged.
        return chalengingHistoryMaxFloor >= challengeFloor; 
	}
	#endregion

	#region Local Variables
	private static int curFloor;
    public static bool isMysteriousFloorNewOpen;
    public static bool isInfiniteTreasureNewOpen;
    public static bool isMysteriousFloorOpened;
    public static bool isInfiniteTreasureOpened;
    /// <summary>
    /// The last seen statuses, compared with each new expand message to detect a newly opened
    /// feature.
    /// </summary>
    private static int mysteriousFloorLastStatu;
    private static int infiniteTreasureLastStatu;
	

	//收到全部信息后生产怪物
	private static bool needClimbAndFloorMsg;
	//攻楼页面，收到信息消息状态。
	private static bool isClimbInfoReceived;
	private static bool isFloorInfoReceived;
	//是否相应生产怪物
	private static bool couldCreateBoss;
	#endregion
}
