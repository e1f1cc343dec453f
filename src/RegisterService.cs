/*
 * Creates one instance of each listed GCMessage subclass and calls GetObservers on each one when
 * the component starts. NetService requires this component, so adding NetService to a GameObject
 * adds this one too, and its Start runs the registration once per component. NetService dispatches
 * only message IDs found in GCMessage.dicMessageMethod.
 */
using System.Collections.Generic;
using UnityEngine;

public class RegisterService : MonoBehaviour
{
    //注册消息接收方法，只在此方法注册的消息才能被响应
    public static void registerMessageReciever()
    {
        List<GCMessage> handlers = new List<GCMessage>();
        handlers.Add(new TaskGCMessage());
        handlers.Add(new PvpGCMessage());
        handlers.Add(new BagInfoGCMessage());
        handlers.Add(new HeronewGCMessage());
        handlers.Add(new RoleGCMessage());
        handlers.Add(new WarGCMessage());
        handlers.Add(new PhysicalGCMessage());
        handlers.Add(new RecruitGCMessage());
        // HeronewGCMessage is already in the list above, so GetObservers runs on a second instance
        // of it; ArenaGCMessage also appears twice.
        handlers.Add(new HeronewGCMessage());
        handlers.Add(new EquipGCMessage());
        handlers.Add(new MallGCMessage());
        handlers.Add(new ArenaGCMessage());
        handlers.Add(new OrnamentGCMessage());
        handlers.Add(new RankGCMessage());
        handlers.Add(new EmailGCMessage());
        handlers.Add(new ArenaGCMessage());
        handlers.Add(new SystemGCMessage());
        handlers.Add(new LotteryGCMessage());
        handlers.Add(new WarDailyGCMessage());
        handlers.Add(new ClimbGCMessage());
        handlers.Add(new MysteryShopGCMessage());
        handlers.Add(new BossGCMessage());
        handlers.Add(new FateGCMessage());
        handlers.Add(new SmelterGCMessage());
        handlers.Add(new BroadcastGCMessage());
        handlers.Add(new ImpressGCMessage());
        handlers.Add(new SignInGCMessage());
        handlers.Add(new FlagGCMessage());
        handlers.Add(new MammonGCMessage());
        handlers.Add(new DiamondclonGCMessage());
        handlers.Add(new SpecialPriceShopGCMessage());
        handlers.Add(new LevelupfundGCMessage());
        handlers.Add(new ChargeGCMessage());
        handlers.Add(new MonthCardGCMessage());
        handlers.Add(new NewguideGCMessage());
        handlers.Add(new CdkGCMessage());
        handlers.Add(new RedpointGCMessage());
        handlers.Add(new ActivityGCMessage());

        handlers.Add(new ClubGCMessage());
        handlers.Add(new ClubGiftGCMessage());
        handlers.Add(new ClubBattleGCMessage());

        handlers.Add(new OffonGCMessage());
        handlers.Add(new ShareGCMessage());
        handlers.Add(new ClubDiceGCMessage());
        handlers.Add(new WarhighestGCMessage());
        handlers.Add(new ClubbossGCMessage());
        handlers.Add(new PetGCMessage());
        handlers.Add(new ContestGCMessage());
        handlers.Add(new ChargefeeGCMessage());
        handlers.Add(new HaremGCMessage());
        handlers.Add(new VipGCMessage());
        handlers.Add(new TurntableGCMessage());
        handlers.Add(new MineGCMessage());
        handlers.Add(new ClubfightGCMessage());
        handlers.Add(new ArtifactGCMessage());

        handlers.Add(new LadderMatchGCMessage());
        handlers.Add(new GoldtreeGCMessage());
        handlers.Add(new BlackMarketeerGCMessage());
        handlers.Add(new FriendGCMessage());
        handlers.Add(new TeamServerGCMessage());
        handlers.Add(new GoldmetallurgyGCMessage());
        handlers.Add(new ElisitcopyGCMessage());

        //遍历
        foreach (GCMessage handler in handlers)
        {
            // Called in list order, once per instance.
            handler.GetObservers();
        }
    }

    // Use this for initialization
    void Start()
    {
        // For objects present when the scene loads, Start runs after their Awake calls, so
        // NetService.Awake has already set its instance by this point.
        registerMessageReciever();
    }
}
