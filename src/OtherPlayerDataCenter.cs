/*
 * Caches what the client has loaded about another player's lineup for display. Each request method
 * first clears every cache and records whether the view is for the ladder or the arena, then sends
 * the request. The matching receive handler rebuilds the hero list and formation and opens the
 * formation panel. GetOthersHeroData fetches detailed hero attributes at most once per hero key
 * per view, and the reply replaces that hero's summary data. Equipment comes from separate arena
 * messages, or in ladder mode from the hero list itself; isLadderMatch chooses which store and
 * role key are used.
 */
using System.Collections.Generic;
/// <summary>
/// 其他玩家数据中心
/// </summary>
public class OtherPlayerDataCenter {
    public static ArenaInfo othersInfo;
	public static LadderInfo lmOthersInfo; //天梯对象
    public static List<HeroData> othersHeroDataList = new List<HeroData>();
    public static List<ArenaEmbattleInfo> othersFomation = new List<ArenaEmbattleInfo>();
    public static List<GC_Get_Equipment_Ornaments_Msg> othersEquipmentOrnamentDataList = new List<GC_Get_Equipment_Ornaments_Msg>();
    /// <summary>
    /// Holds hero keys already requested in detail, so GetOthersHeroData sends each request only
    /// once. It is cleared with every new player request.
    /// </summary>
    static List<long> requiredHeroDatas = new List<long>();
	/// <summary>
	/// Stores ladder equipment per hero key, filled from the ladder reply.
	/// </summary>
	public static Dictionary<long,List<HeroEquipInfo>> lmOthersEquipmentDatas = new Dictionary<long, List<HeroEquipInfo>>();
	public static bool isLadderMatch = false;
	
    /// <summary>
    /// 请求玩家信息
    /// </summary>
    /// <param name="roleKey"></param>
    public static void RequireOtherPlayInfo(long roleKey)
    {
        //clear data
        othersInfo = null;
		// Every cache is reset before sending, so data from a previously viewed player is not
		// mixed into the new view.
		lmOthersInfo = null;
        othersHeroDataList.Clear();
        othersFomation.Clear();
        othersEquipmentOrnamentDataList.Clear();
        requiredHeroDatas.Clear();
		lmOthersEquipmentDatas.Clear ();
		// Setting this to false routes later lookups to othersInfo and the arena equipment list.
		isLadderMatch = false;
		
        //发送消息请求对方信息
        ArenaCGMessage.CG_Show_RoleHero(roleKey,true);
    }
	
	/// <summary>
	/// 天梯中请求玩家信息
	/// </summary>
	/// <param name="roleKey"></param>
	/// <param name="serverID"></param>
	public static void RequireOtherPlayInfoInLadderMatch(long roleKey, int serverID = 0)
	{
		//clear data
		othersInfo = null;
		lmOthersInfo = null;
		othersHeroDataList.Clear();
		othersFomation.Clear();
		othersEquipmentOrnamentDataList.Clear();
		requiredHeroDatas.Clear();
		lmOthersEquipmentDatas.Clear ();
		// Setting this to true routes later lookups to lmOthersInfo and lmOthersEquipmentDatas.
		isLadderMatch = true;

		//发送消息请求对方信息
		LadderMatchCGMessage.CG_Show_Ladder_HeroInfo(roleKey, serverID,true);
	}

    /// <summary>
    /// 收到另外一个玩家的信息
    /// </summary>
    /// <param name="msg"></param>
    public static void OnOthersRoleInfoReceived(GC_Show_RoleHero_Msg msg)
    {
        //角色基本信息
        othersInfo = msg.arenaInfo;

        //clear
        othersFomation.Clear();
		
        

        // The formation gets maxFormationSize + 1 empty entries, each with ID, key and index 0, so
        // positions with no hero read as empty.
        for (int i = 0; i < StaticDataCenter.maxFormationSize + 1; i++)
        {
            ArenaEmbattleInfo embatterInfo = new ArenaEmbattleInfo();
            embatterInfo.heroId = 0;
            embatterInfo.heroKey = 0;
            embatterInfo.index = 0;
            othersFomation.Add(embatterInfo);
        }

        if (msg.arenaInfo.arenaHeroList.Count == 0)
        {
            UnityEngine.Debug.LogError("玩家阵容里没有英雄");
        }
        
        for (int i = 0; i < msg.arenaInfo.arenaHeroList.Count; ++i)
        {
            ArenaHeroInfo heroInfo = msg.arenaInfo.arenaHeroList[i];

            //英雄数据
            HeroData heroData = new HeroData();
            heroData.heroTmpl = HeroTemplateVODataCenter.GetTemplateVO(heroInfo.heroId, true);
            //英雄服务端数据bean
            HeroAttributeBean bean = new HeroAttributeBean();
            // This message carries only a few summary fields, so the rest are zeroed until the
            // detailed reply replaces the whole bean.
            InitHeroAttributeData(bean);

            bean.key = heroInfo.key;
            bean.heroId = heroInfo.heroId;
            bean.lv = heroInfo.lv;
            bean.fightPower = heroInfo.fightPower;
			bean.skinList = heroInfo.skinList;

            heroData.heroServerData = bean;
            othersHeroDataList.Add(heroData);

            //英雄在阵容中的位置
            othersFomation[heroInfo.pvpbattle - 1].index = heroInfo.pvpbattle;
            // pvpbattle is a 1-based position stored at index pvpbattle - 1; for example, position
            // 3 fills entry 2.
            othersFomation[heroInfo.pvpbattle - 1].heroId = heroInfo.heroId;
            othersFomation[heroInfo.pvpbattle - 1].heroKey = heroInfo.key;

            if (heroInfo.pvpbattle <= 0 || heroInfo.pvpbattle >= othersFomation.Count)
            {
                UnityEngine.Debug.LogError("Invalide positon: " + heroInfo.pvpbattle);
                continue;
            }
        }

        // open panel
        UIPanelManagerLocal.instance.OpenPanel("City/FormationOthersPanel",new object[]{false});
    }
	
	/// <summary>
	/// 天梯阵容
	/// </summary>
	/// <param name="msg">Message.</param>
	public static void OnLadderMatchOthersRoleInfoReceived(GC_Show_Ladder_HeroInfo_Msg msg)
	{
		//角色基本信息
		lmOthersInfo = msg.info;
		
		//clear
		othersFomation.Clear();

		for (int i = 0; i < StaticDataCenter.maxFormationSize + 1; i++)
		{
			ArenaEmbattleInfo embatterInfo = new ArenaEmbattleInfo();
			embatterInfo.heroId = 0;
			embatterInfo.heroKey = 0;
			embatterInfo.index = 0;
			othersFomation.Add(embatterInfo);
		}
		
		if (msg.info.heroList.Count == 0)
		{
			UnityEngine.Debug.LogError("玩家阵容里没有英雄");
		}
		
		for (int i = 0; i < msg.info.heroList.Count; ++i)
		{
			LadderHeroInfo heroInfo = msg.info.heroList[i];
			
			//英雄数据
			HeroData heroData = new HeroData();
			heroData.heroTmpl = HeroTemplateVODataCenter.GetTemplateVO(heroInfo.heroId, true);
			//英雄服务端数据bean
			HeroAttributeBean bean = new HeroAttributeBean();
			InitHeroAttributeData(bean);
			
			bean.key = heroInfo.key;
			bean.heroId = heroInfo.heroId;
			bean.lv = heroInfo.lv;
			bean.fightPower = heroInfo.fightPower;
			// Ladder replies also carry base stats and fates, which overwrite the zeroes set just
			// above.
			bean.hp = (int)heroInfo.baseHp;
			bean.attack = heroInfo.baseAttack;
			bean.armor = heroInfo.baseArmor;
			bean.finishFateIds = heroInfo.finishFateIds;
			bean.magicResistance = heroInfo.baseMagicResistance;
			bean.skinList = heroInfo.skinList;

			heroData.heroServerData = bean;
			othersHeroDataList.Add(heroData);

			//装备

			if (lmOthersEquipmentDatas.ContainsKey (heroInfo.key)) {
				// If a hero key appears again, its earlier equipment list is overwritten.
				lmOthersEquipmentDatas[heroInfo.key]=heroInfo.equipList;
			}else{
				lmOthersEquipmentDatas.Add(heroInfo.key,heroInfo.equipList);
			}

			
			//英雄在阵容中的位置
			othersFomation[heroInfo.pvpbattle - 1].index = heroInfo.pvpbattle;
			othersFomation[heroInfo.pvpbattle - 1].heroId = heroInfo.heroId;
			othersFomation[heroInfo.pvpbattle - 1].heroKey = heroInfo.key;
			
			if (heroInfo.pvpbattle <= 0 || heroInfo.pvpbattle >= othersFomation.Count)
			{
				UnityEngine.Debug.LogError("Invalide positon: " + heroInfo.pvpbattle);
				continue;
			}
		}
		// open panel
		UIPanelManagerLocal.instance.OpenPanel("City/FormationOthersPanel",new object[]{true});
	}
    /// <summary>
    /// 收到英雄的属性数据
    /// </summary>
    /// <param name="msg"></param>
    public static void OnOthersHeroAttributeDataReceived(GC_Select_RoleHero_Msg msg)
    {
        //找到英雄
        HeroData heroData = null;
        // The hero is matched on both hero ID and key. The bean is replaced in place, so a
        // HeroData already returned by GetOthersHeroData shows the new data.
        for (int i = 0; i < othersHeroDataList.Count; i++)
        {
            if (othersHeroDataList[i].heroServerData.heroId == msg.showHeroDetailed.heroId &&
                othersHeroDataList[i].heroServerData.key == msg.showHeroDetailed.key)
            {
                heroData = othersHeroDataList[i];
                break;
            }
        }
        if (heroData == null)
        {
            // A reply for a hero not in the current list is logged and dropped.
            UnityEngine.Debug.LogError("Hero data is not exist, heroID = " + msg.showHeroDetailed.heroId);
            return;
        }

        heroData.heroServerData = msg.showHeroDetailed;

        //刷新界面
        if(FormationOthersPanel.instance!=null)FormationOthersPanel.instance.OnOnOthersHeroDataReceived(heroData);
    }
    /// <summary>
    /// 收到其他英雄的装备数据
    /// </summary>
    /// <param name="msg"></param>
    public static void OnOthersEquipmentAndOrnamentsReceived(GC_Get_Equipment_Ornaments_Msg msg)
    {
        //添加数据
        othersEquipmentOrnamentDataList.Add(msg);

        //刷新界面
        if(FormationOthersPanel.instance!=null)FormationOthersPanel.instance.OnOthersEquimentOrnamentReceived();
    }

    /// <summary>
    /// 返回英雄数据
    /// </summary>
    /// <param name="heroKey"></param>
    /// <param name="require"></param>
    /// <returns></returns>
    public static HeroData GetOthersHeroData(long heroKey, bool require)
    {
		// Returns null until either summary reply has arrived.
		if (othersInfo == null && lmOthersInfo == null) {
			UnityEngine.Debug.LogError ("others info has not received");
			return null;
		}
		
		if (require)
		{
			// The detail request goes out only the first time a key is asked for. Either way the
			// cached summary is returned at once, and the detailed data arrives later through
			// OnOthersHeroAttributeDataReceived.
			bool required = true;
			for (int i = 0; i < requiredHeroDatas.Count; i++)
			{
				if (requiredHeroDatas[i] == heroKey)
				{
					required = false;
					break;
				}
			}

			if (required)
			{		
				// Ladder mode uses the ladder role key but sends the same arena select request.
				if (isLadderMatch) {
					ArenaCGMessage.CG_Select_RoleHero (lmOthersInfo.roleKey, heroKey, true);
				} else {
					ArenaCGMessage.CG_Select_RoleHero (othersInfo.roleKey,heroKey,true);
				}

				requiredHeroDatas.Add(heroKey);
			}
		}
        for (int i = 0; i < othersHeroDataList.Count; i++)
        {
            if (othersHeroDataList[i].heroServerData.key == heroKey)
            {
                return othersHeroDataList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 获取英雄装备和饰品的数据
    /// </summary>
    /// <param name="heroKey"></param>
    /// <returns></returns>
    public static List<HeroEquipInfo> GetOthersEquipmentOrnamentData(long heroKey)
    {
		// Ladder mode reads the map filled from the summary. Arena mode searches the separately
		// received equipment messages and returns the first one with the key. In both modes, null
		// means nothing is loaded for that hero.
		if (isLadderMatch) {
			if (lmOthersInfo == null)
			{
				UnityEngine.Debug.LogError ("others info has not received");
				return null;
			}
			if(lmOthersEquipmentDatas.ContainsKey(heroKey))
			{
				return lmOthersEquipmentDatas[heroKey];
			}
		} else {
			if (othersInfo == null)
			{
				UnityEngine.Debug.LogError ("others info has not received");
				return null;
			}
			for (int i = 0; i < othersEquipmentOrnamentDataList.Count; i++)
			{
				if (othersEquipmentOrnamentDataList[i].herokey == heroKey)
				{
					return othersEquipmentOrnamentDataList[i].heroEquipInfoList;
				}
			}
		}

        return null;
    }

    /// <summary>
    /// Zeroes every attribute not sent in the summary and sets finishFateIds to an empty string, so
    /// the bean holds defined values before the detail reply arrives.
    /// </summary>
    static void InitHeroAttributeData(HeroAttributeBean bean)
    {
        bean.exp = 0;//目前等级经验
        bean.stepLv = 0;//升阶级别
        bean.hp = 0;//生命
        bean.attack = 0;//攻击
        bean.attackSpeed = 0;//攻击速度
        bean.armor = 0;//护甲（物理防御）
        bean.magicResistance = 0;//魔抗（法术防御）

        bean.hit = 0;//命中
        bean.dodge = 0;//闪避
        bean.crit = 0;//暴击
        bean.critDamage = 0;//暴击伤害
        bean.tenacity = 0;//韧性
        bean.block = 0;//格挡
        bean.storm = 0;//疾速

        bean.realDamage = 0;//真实伤害
        bean.realAvoid = 0;//真实规避

        bean.finishFateIds = string.Empty;//已经完成的缘分
        bean.equipStrengId = 0;//装备强化后的ID;
        bean.equipSuccinctId = 0;//装备精炼后的ID;
        bean.ornamentsStrengId = 0;//饰品强化后的ID;
        bean.ornamentsRefineId = 0;//饰品精炼后的ID;
    }
}
