/*
 * Keeps the player's arena state on the client in static fields. Server replies fill these fields,
 * a rank-sorted list of visible players and the player's own ArenaInfo, which the arena panel and
 * red-point checks then read. Request methods send client messages, and the On... handlers take
 * the replies. There are two formations: one is used when Main.battleType is daily or elite, the
 * other in every other case. RemoveAllDatas resets everything, so the next arena data message
 * rebuilds the player list from scratch.
 */
using System.Collections.Generic;
using UnityEngine;

public class ArenaDataCenter
{
	public static int arenaLv = 0; // state of arena [primary secondary advanced]
	public static int arenaRank = 0; // my rank
	public static int isNewEnter = 0; // 0 - not a new; 1 - a new enter
	public static int appleStatus = 0; // status of apple [not challenged # challenged but can't win # challenged and win] 
	public static int arenaMyWarShip = 0; // times of being warshiped
	public static long loseCdTime = 0; // Cd time in seconds
	/// <summary>
	/// FileTime stamped in OnArenaDataReceived when loseCdTime arrives; IsFailureCDing measures
	/// elapsed time from this moment.
	/// </summary>
	public static long loseCdTimeRecevieTime = 0;
	public static long refreshCdTime = 0; // time represented this time
	public static long lastRefreshPlayerTime = 0; // time represented last time
	public const int RefreshCDTime = 5000; // refresh cd 5 seconds; local
	public static int pvpEnemyImage;
	/// <summary>
	/// Replaced as a whole by each arena data message. IsAllWarship treats exactly 10 entries as
	/// full, and HasWarshiped searches it for rank values.
	/// </summary>
	public static List<int> warshipList = new List<int>(); // info of each warship usable (10 days for to 10th)
	public static GC_Arena_History_Msg breakRecordAward = null; // award of breaking record
	/// <summary>
	/// Stays null until the server sends the embattle message, and RequestArenaEmbattle only asks
	/// for it while it is null.
	/// </summary>
	private static List<ArenaEmbattleInfo> myFormation = null; // self formation info of arena

    //枪斗场国战的阵型，不存储到本地，不存储到数据库
    private static List<ArenaEmbattleInfo> myOtherLevelFormation = null;//其他活动场景的校场针对
    /// <summary>
    /// Returns the live list rather than a copy, so callers that edit it change the stored
    /// formation. A missing list is created empty first, so the result is never null.
    /// </summary>
    public static List<ArenaEmbattleInfo>  GetMyFormation()
    {
        if( Main.battleType == BattleType.DAILY_BATTLE || 
            Main.battleType == BattleType.ELITE_BATTLE)
        {
            if( null == myOtherLevelFormation )
                myOtherLevelFormation = new List<ArenaEmbattleInfo>();
            return myOtherLevelFormation;
        }
        else
        {
            if (null == myFormation)
                myFormation = new List<ArenaEmbattleInfo>();
            return myFormation;
        }
    }
	

	/// <summary>
	/// Holds the number of places gained in the last arena update; for example, an old rank of 12
	/// and a new rank of 9 give 3. RemoveAllDatas clears it.
	/// </summary>
	public static int rankUp = 0; // if > 0, rank up

    //国战出征需要最低资源
    public static int GetMinSendHeroRes()
    {
        // Takes the smallest buildRes among the heroes in the formation, with 0 meaning "no value
        // yet". For buildRes values 30, 0, 20 the steps go 30, then 0, then 20, so the result is
        // 20. An empty formation gives 0.
        List<ArenaEmbattleInfo> embattleinfoList = GetMyFormation() ;
        int minres = 0 ;
        if(embattleinfoList != null)
        {
            for (int i = 0; i < embattleinfoList.Count; ++i)
            {
                HeroTemplateVO heroTmpl
                    = HeroTemplateVODataCenter.GetTemplateVO(embattleinfoList[i].heroId,true) ;
                if( heroTmpl != null && (heroTmpl.buildRes < minres || minres == 0))
                    minres = heroTmpl.buildRes;
            }
        }
        return minres ;
    }
	private static ArenaInfo myArenaInfo = null; // info of me

	// init labels	
	public static void RemoveAllDatas()
	{
		// The lists are cleared before they are dropped, so any other holder of the same list
		// reference also sees it empty.
		hasInitMyArenaHeroList = false;
		arenaLv = 0;
		arenaRank = 0;
		isNewEnter = 0;
		appleStatus = 0;
		loseCdTime = 0;
		arenaMyWarShip = 0;
		loseCdTimeRecevieTime = 0;
		refreshCdTime = 0;
		lastRefreshPlayerTime = 0;
		breakRecordAward = null;
		rankUp = 0;
		if( null != myFormation )
		{
			myFormation.Clear();
			myFormation = null;
		}
		if( null != myOtherLevelFormation )
		{
			myOtherLevelFormation.Clear();
			myOtherLevelFormation = null;
		}
		othersInfo = null;
		if( null != arenaInfoList )
		{
			arenaInfoList.Clear();
			arenaInfoList = null;
		}
		myArenaInfo = null;
	}

	public static bool HasArenaInfo()
	{
		return ( null != myArenaInfo ) ;
	}

	// formation request
	public static void RequestArenaEmbattle( bool wait = true )
	{
		// A formation that is already cached suppresses the request; wait is passed through to the
		// message.
		if(myFormation == null)
		    ArenaCGMessage.CG_Show_Arena_Embattle( wait ) ;
	}

	public static void OnMyFormationDataReceived( GC_Arena_Embattle_Hero_Msg msg )
	{
		myFormation = msg.arenaEmbattleList;
		if( HeroDataCenter.GetHeroData( 0 ).Count == 0 )
		{
			//just return and dcnt change the state or  will cause an exception for missing a reference
			return;
		}
		// Runs only when hero data is loaded, because the update looks heroes up by key.
		OnMyFormationUpdated();
	}
	
	public static void SetOtherMyFormation( List<ArenaEmbattleInfo> infos )
	{
		if( null == myOtherLevelFormation )
			myOtherLevelFormation = new List<ArenaEmbattleInfo>();
		else
			myOtherLevelFormation.Clear();
		myOtherLevelFormation = infos;
	}
	public static bool hasInitMyArenaHeroList = false;
	/// <summary>
	/// Makes sure myArenaInfo exists, then stores the formation hero with the highest fightPower in
	/// slot 0 of its hero list. The comparison is strict, so the first hero wins ties and a hero
	/// with fightPower 0 is never picked. If no hero is found, it returns before the panel and
	/// red-point refresh, but hasInitMyArenaHeroList is already true by then.
	/// </summary>
	public static void OnMyFormationUpdated()
	{
		if( null == myFormation )
			return;
		if ( null == myArenaInfo )
			CreateMyArenaInfo();
		else
			UpdateMyArenaInfo();

        hasInitMyArenaHeroList = true;

        HeroData highestHero = null;
        long maxFightPower = 0;
        for (int i = 0; i < myFormation.Count; ++i)
        {
            HeroData tmpData = HeroDataCenter.GetHeroDataByHeroKey(myFormation[i].heroKey);
            if (null != tmpData
                &&
                tmpData.heroServerData.fightPower > maxFightPower)
            {
                maxFightPower = tmpData.heroServerData.fightPower;
                highestHero = tmpData;
            }
        }

        if (null == highestHero)
            return;
        
        ArenaHeroInfo arenaHeroInfo = null;
        // Slot 0 is reused when present, so repeated updates overwrite the same entry instead of
        // adding new ones.
        if (myArenaInfo.arenaHeroList.Count == 0)
        {
            arenaHeroInfo = new ArenaHeroInfo();
            myArenaInfo.arenaHeroList.Add(arenaHeroInfo);
        }
        else
        {
            arenaHeroInfo = myArenaInfo.arenaHeroList[0];
        }

        arenaHeroInfo.key = highestHero.heroServerData.key;
        arenaHeroInfo.heroId = (int)highestHero.heroServerData.heroId;
        arenaHeroInfo.lv = (int)highestHero.heroServerData.lv;
        arenaHeroInfo.traitLv = highestHero.heroTmpl.star;
        arenaHeroInfo.fightPower = highestHero.heroServerData.fightPower;

        if( ArenaPanel.instance != null )
        {
            ArenaPanel.instance.SetPlayerList() ;
        }

        RedPointManager.GetInstance().FormationHeroCouldStrength();
        RedPointManager.GetInstance().FormationHeroCouldUpGrade();
        RedPointManager.GetInstance().FormationHeroCouldAdvance();
        RedPointManager.GetInstance().FormationCouldSendHero();
        RedPointManager.GetInstance().HeroHasStrongEquip();
        RedPointManager.GetInstance().FormationHeroCouldAwaken();
	}

	/// <summary>
	/// Does nothing if the info already exists. It copies identity and display fields from the role
	/// info and starts an empty hero list; fightPower is not set here, and OnArenaDataReceived
	/// fills it in afterwards.
	/// </summary>
	public static void CreateMyArenaInfo()
	{
		if ( null != myArenaInfo )
			return;
		myArenaInfo = new ArenaInfo();
		RoleInfoBean infoBean = RoleDataCenter.roleInfoData.roleInfoBean;
		myArenaInfo.roleKey = infoBean.roleKey;
		myArenaInfo.name = infoBean.name;
		myArenaInfo.image = infoBean.image;
		myArenaInfo.lv = infoBean.lv;
		myArenaInfo.worshipNum = arenaMyWarShip;
		myArenaInfo.vipLevel = infoBean.vipLv;
		myArenaInfo.showBuleVipLevel = infoBean.showBuleVipLevel;
        myArenaInfo.showBuleVipState = infoBean.showBuleVipState;
		myArenaInfo.showYellowVipLevel = infoBean.showYellowVipLevel;
		myArenaInfo.showYellowVipState = infoBean.showYellowVipState;
		myArenaInfo.godBeast = GodBeastDataCenter.beastData;
		myArenaInfo.arenaHeroList = new List<ArenaHeroInfo>();
	}

	/// <summary>
	/// roleKey is not copied because it identifies the player's own entry in arenaInfoList. The
	/// panel's player list is redrawn only when updatePlayerList is true.
	/// </summary>
	public static void UpdateMyArenaInfo( bool updatePlayerList = false )
	{
		if ( null == myArenaInfo )
			return;
		RoleInfoBean infoBean = RoleDataCenter.roleInfoData.roleInfoBean;
		myArenaInfo.name = infoBean.name;
		myArenaInfo.image = infoBean.image;
		myArenaInfo.lv = infoBean.lv;
		myArenaInfo.vipLevel = infoBean.vipLv;
		myArenaInfo.worshipNum = arenaMyWarShip;
		myArenaInfo.godBeast = GodBeastDataCenter.beastData;
        myArenaInfo.fightPower = infoBean.fightpower;
		myArenaInfo.showBuleVipLevel = infoBean.showBuleVipLevel;
		myArenaInfo.showBuleVipState = infoBean.showBuleVipState;
		myArenaInfo.showYellowVipLevel = infoBean.showYellowVipLevel;
		myArenaInfo.showYellowVipState = infoBean.showYellowVipState;
		if( ArenaPanel.instance != null && updatePlayerList )
		{
			ArenaPanel.instance.SetPlayerList() ;
		}
	}

	/// <summary>
	/// Returns 0 when the player's own info has not been built yet.
	/// </summary>
	public static int GetMyRank()
	{
		if ( null == myArenaInfo )
			return 0;
		return myArenaInfo.rank;
	}

	// arena list
	public static void RequestArenaList( bool wait = true )
	{
        // The formation is requested before the arena list, and only if it is not cached.
        RequestArenaEmbattle(wait);
        ArenaCGMessage.CG_Show_Arena(wait);
	}

	public static void OnArenaDataReceived( GC_Show_Arena_Msg msg )
	{
		// update datacenter label
		arenaLv = msg.arenaLv;
		arenaRank = msg.rank;
		isNewEnter = msg.isNewEnter;
		appleStatus = msg.applyStatus;
		loseCdTime = msg.loseCdTime;
		arenaMyWarShip = msg.myWorshipNum;
		// Records when the cooldown was received, so IsFailureCDing can subtract the elapsed time.
		loseCdTimeRecevieTime = System.DateTime.Now.ToFileTime();
		warshipList = msg.isWorship;

		// update playerlist
		UpdatePlayerList( msg.arenaInfoList );		
		if ( null == myArenaInfo )
			CreateMyArenaInfo();
		else
			UpdateMyArenaInfo();
        myArenaInfo.fightPower = RoleDataCenter.roleInfoData.roleInfoBean.fightpower;
        myArenaInfo.clubFlag = msg.clubFlag;
        myArenaInfo.showBuleVipLevel = RoleDataCenter.roleInfoData.roleInfoBean.showBuleVipLevel;
        myArenaInfo.showBuleVipState = RoleDataCenter.roleInfoData.roleInfoBean.showBuleVipState;

		// relocate on rank change
		if( myArenaInfo.rank != msg.rank )
		{
			// A previous rank of 0 means there was no earlier rank, so no rank-up is recorded. For
			// example, moving from rank 0 to rank 50 leaves rankUp unchanged.
			if( myArenaInfo.rank > msg.rank && myArenaInfo.rank != 0 )// rank up
				rankUp = myArenaInfo.rank - msg.rank;
			myArenaInfo.rank = msg.rank;
			// The player's own entry is removed and reinserted by rank so the list stays sorted.
			arenaInfoList.RemoveAll( info => info.roleKey == myArenaInfo.roleKey );
			AddArenaInfo( myArenaInfo );
		}

        // On the first opening, the panel is opened and filled. When it is already open, its data,
        // player list and rank-up display are refreshed.
        if (ArenaPanel.isOpenningPanel)
        {
            ArenaPanel.isOpenningPanel = false;
            UIPanelManagerLocal.instance.OpenPanel("City/ArenaPanel");
			
			// fill player list for form opening
			ArenaPanel.instance.SetPlayerList() ;
        }
		else if (ArenaPanel.instance != null)
		{
            ArenaPanel.instance.SetData();
			ArenaPanel.instance.SetPlayerList() ;
            ArenaPanel.instance.ShowRankUp();
		}

        
	}

	public static List<ArenaInfo> arenaInfoList;
	/// <summary>
	/// The first call builds a sorted list from the message. Later calls update entries that match
	/// by roleKey and add new ones, then drop every entry absent from the message except the
	/// player's own. j advances only when an entry is kept, because RemoveAt shifts the following
	/// entries down.
	/// </summary>
	public static void UpdatePlayerList( List<ArenaInfo> newInfoList )
	{
		if ( null == arenaInfoList )
		{
			arenaInfoList = new List<ArenaInfo>();
			foreach ( ArenaInfo info in newInfoList )
				AddArenaInfo( info );
		}
		else
		{
			foreach ( ArenaInfo tmpNewInfo in newInfoList )
			{
				if ( false == UpdateArenaInfo( tmpNewInfo ) )
					AddArenaInfo( tmpNewInfo );
			}

			bool canFindRole = false;
			for ( int j = 0; j < arenaInfoList.Count; )
			{
				canFindRole = false;
				ArenaInfo tmpArenaInfo = arenaInfoList[j];
				if ( tmpArenaInfo.roleKey == myArenaInfo.roleKey )
				{
					canFindRole = true;
				}
				else
				{
					foreach ( ArenaInfo tmpInfo in newInfoList )
						if ( tmpArenaInfo.roleKey == tmpInfo.roleKey )
						{
							canFindRole = true;
							break;
						}
				}
				if ( canFindRole )
				{
					++j;
					continue;
				}
				else
					arenaInfoList.RemoveAt( j );
			}
		}
	}

	/// <summary>
	/// Finds the entry by roleKey, copies its fields in, and moves it if its rank changed. An empty
	/// hero list in newInfo keeps the old one. Returning right after Remove and Add stops the
	/// foreach from stepping over the changed list, which would throw. Returns false when there is
	/// no match, so the caller adds the entry instead.
	/// </summary>
	public static bool UpdateArenaInfo( ArenaInfo newInfo )
	{
		foreach ( ArenaInfo tmpInfo in arenaInfoList )
		{
			if ( tmpInfo.roleKey == newInfo.roleKey )
			{
				tmpInfo.name = newInfo.name;
				tmpInfo.image = newInfo.image;
				tmpInfo.lv = newInfo.lv;
				tmpInfo.fightPower = newInfo.fightPower;
				if ( newInfo.arenaHeroList.Count > 0 )
					tmpInfo.arenaHeroList = newInfo.arenaHeroList;
				// relocate on rank change
				if( tmpInfo.rank != newInfo.rank )
				{
					tmpInfo.rank = newInfo.rank;
					arenaInfoList.Remove( tmpInfo );
					AddArenaInfo( tmpInfo );
				}
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Inserts before the first entry with a larger rank, so equal ranks go after existing ones.
	/// For ranks [1,3,5], rank 4 goes to index 2. arenaInfoList must already exist.
	/// </summary>
	public static void AddArenaInfo( ArenaInfo newInfo )
	{
		for ( int i = 0; i < arenaInfoList.Count; ++i )
		{
			ArenaInfo tmpInfo = arenaInfoList[i];
			if ( newInfo.rank < tmpInfo.rank )
			{
				arenaInfoList.Insert( i, newInfo );
				return;
			}
		}
		arenaInfoList.Add( newInfo );
	}

	// record breaking
	public static void OnRecordBroken( GC_Arena_History_Msg msg )
	{
		breakRecordAward = msg;
	}

	// challenge
	public static void Challenge( long roleKey )
	{
		// The checks run in this order: cooldown, self-challenge, energy, formation. Only when all
		// pass is the challenge request sent.
		if ( IsFailureCDing() )
		{
            UIPopTipsManager.PopText(StormLocalization.Get("Arena_ChallengeCding"), true, "ffffff");
			return;
		}

		if ( roleKey == RoleDataCenter.roleInfoData.roleInfoBean.roleKey )
		{
            UIPopTipsManager.PopText("Cannot challenge yourself!", true, "ffffff");
			return;
		}

		// When energy falls below the configured cost, the energy purchase panel opens with the
		// arena type.
		if ( RoleDataCenter.strengthEnergyInfo.energy < StaticDataCenter.GetConstVO().energyConsumption )
		{
			object[] args = new object[1];
			args[0] = RoleDataCenter.ConsumEnergyType.Arena;
			UIPanelManagerLocal.instance.OpenPanel( "City/StrengthEnergyBuyPanel", args );
			return;
		}

		if ( !HasHeroInFormation() )
		{
            UIPopTipsManager.PopText(StormLocalization.Get("NoneHeroONTower"), true, "ffffff");
			return;
		}
		ArenaCGMessage.CG_Challenge_Arena( roleKey, true ) ;
	}

	/// <summary>
	/// Runs the same checks as Challenge except the self-challenge check, then sends the sweep
	/// request.
	/// </summary>
	public static void ChallengeFiveTimes( long roleKey )
	{
		if ( IsFailureCDing() )
		{
            UIPopTipsManager.PopText(StormLocalization.Get("Arena_ChallengeCding"), true, "ffffff");
			return;
		}

		if ( RoleDataCenter.strengthEnergyInfo.energy < StaticDataCenter.GetConstVO().energyConsumption )
		{
			object[] args = new object[1];
			args[0] = RoleDataCenter.ConsumEnergyType.Arena;
			UIPanelManagerLocal.instance.OpenPanel( "City/StrengthEnergyBuyPanel", args );
			return;
		}

		if ( !HasHeroInFormation() )
		{
            UIPopTipsManager.PopText(StormLocalization.Get("NoneHeroONTower"), true, "ffffff");
			return;
		}

		ArenaCGMessage.CG_Challenge_Arena_Sweep( roleKey, true ) ;
	}

	// others info
	private static GC_Show_RoleHero_Msg othersInfo;	
	public static ArenaInfo GetOthersArenaInfo()
	{
		Debug.Log( "GetOthersArenaInfo should not use anymore" );
		if ( null == othersInfo )
			return null;
		return othersInfo.arenaInfo;
	}

	// templatevo
	public static ArenaRewardTemplateVO GetArenaAwardTemplateByRank( int rank )
	{
		// Returns the first template whose range rankedCap..rankedBottom contains rank at the
		// current arenaLv. For example, cap 11 and bottom 20 cover rank 15. Returns null when
		// nothing matches.
		foreach ( ArenaRewardTemplateVO tmpVO in ArenaRewardTemplateVODataCenter.instance.array )
			if ( tmpVO.rankedCap <= rank && rank <= tmpVO.rankedBottom && arenaLv == tmpVO.arenaLv )
				return tmpVO;
		return null;
	}

	// formation
	public static bool HasHeroInFormation( )
	{
        // Checks only the arena formation, whatever the battle type.
        if(null == myFormation)
            return false;
        return myFormation.Count > 0 ;
	}

    /// <summary>
    /// Chooses the formation the same way GetMyFormation does, but returns null instead of creating
    /// a missing list.
    /// </summary>
    public static ArenaEmbattleInfo IsHeroInFormation(long heroKey)
    {
        if (Main.battleType == BattleType.ELITE_BATTLE ||
            Main.battleType == BattleType.DAILY_BATTLE)
        {
            if(null == myOtherLevelFormation)
                return null ;
		    for(int i = 0 ;  i < myOtherLevelFormation.Count ; ++i)
		    {
			    if(myOtherLevelFormation[i].heroKey == heroKey)
				    return myOtherLevelFormation[i] ;
		    }
		    return null ;
        }
        else
        {
		    if(null == myFormation)
                return null ;
		    for(int i = 0 ;  i < myFormation.Count ; ++i)
		    {
			    if(myFormation[i].heroKey == heroKey)
				    return myFormation[i] ;
		    }
            return null ;
        }
	}

	/// <summary>
	/// Looks up the heroes linked to heroID through the reincarnation list, and returns true if any
	/// owned one has its key in the arena formation.
	/// </summary>
	public static bool IsHeroInPvp_Reincarnation( int heroID )
	{
		if( myFormation == null )
			return false;

		List<int> tmpList = HeroDataCenter.GetReincarnationList( heroID );
		if( tmpList == null )
			return false;

		for( int i = 0; i < tmpList.Count; i++ )
		{
			HeroData tmpData = HeroDataCenter.GetHeroDataByHeroId( tmpList[i] );
			if( tmpData == null )
				continue;

			foreach( ArenaEmbattleInfo tmpInfo in myFormation )
			{
				if( tmpInfo.heroKey == tmpData.heroServerData.key )
					return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Searches the role's pvp hero list, not the arena formation.
	/// </summary>
	public static bool IsOnPvPFormation(HeroData heroData)
	{
		foreach( RoleHeroBean pvpHeroBean in RoleDataCenter.pvpRoleHeroList )
		{
			if( heroData.heroServerData.key == pvpHeroBean.heroKey )
			{
				return true;
			}
		}
		return false;
	}
	
	// cd controll
	public static bool IsFailureCDing()
	{
		// FileTime ticks are 100 ns, so dividing by 10000 gives milliseconds elapsed since
		// loseCdTimeRecevieTime; e.g. a tick gap of 30,000,000 is 3000 ms. loseCdTime
		// is compared against that elapsed value, so both must share the same unit.
		long currentTime = ( System.DateTime.Now.ToFileTime() - loseCdTimeRecevieTime ) / 10000L ;
		long cdTime = loseCdTime - currentTime ; // current time is based on msec .fileTime
		// For example, a loseCdTime of 5000 with 3000 elapsed leaves 2000, so the cooldown is
		// still running.
		return cdTime > 0 ;
	}

	public static bool IsAllWarship()
	{
        // The list counts as full only at exactly 10 entries.
        return 10 == warshipList.Count;
	}

	public static bool HasWarshiped( int rank )
	{
        // Compares rank with the stored values one by one; an empty list gives false.
        for(int i = 0 ;  i < warshipList.Count ; ++i)
		{
			if(rank == warshipList[i])
				return true ;
		}
		return false ;
	}
}
