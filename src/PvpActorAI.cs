/*
 * Drives one fighter in a turn-based PvP replay as a state machine: spawning and walking in,
 * attacking, casting skills, taking hits, dying, reviving, being swapped in and out as a helper,
 * and winning or losing. Results are computed elsewhere and arrive as PVPRoundInfo records.
 * PlayRound turns each record into per-hit damage and cure on this actor and on enemyActorAI, then
 * plays the matching animation. Most finished actions report back to LevelManagerPVP (NextRound,
 * StartFight, NextBattle, HeroBornOver), which decides what plays next. Init(me, …) must run
 * first, and enemyActorAI must be set before any state that moves, attacks or looks at the enemy.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
public class PvpActorAI : ActorAIBase
{
    //舞台人物Y方向增量
    public const float PVP_BATTLE_TIP_OFFSET_Y = 100;
    //站立时和最初站位车离距离
    public const float RUN_TO_STAND_DISTANCE = 1000f;
    //复活状态效果等待时间
    public const float FUHUO_EFFECT_WAIT_TIME = 1f;

    //移动速度
    public const float ACTOR_MOVE_SPEED = 800f;
    //动画转换速度
    public const float ANIM_ATTACK_SPEED = 1f; 
    public const float ANIM_DIE_SPEED = 1f; 
    public const float ANIM_HURT_SPEED = 1f; 

    /// <summary>
    /// Named values for the phases UpdateCastSkill stores in skillEffectPlaying, though the method
    /// itself writes the literals 1, 2, 3 and 5.
    /// </summary>
    public const int EFFECT_PLAYING_NONE = 0;
    public const int EFFECT_PLAYING_PREACTION = 1;
    public const int EFFECT_PLAYING_BLACK = 2;
    public const int EFFECT_PLAYING_ATTACK = 3;
    public const int EFFECT_PLAYING_OVER = 5;

    private const int HIT_DEFAULT_EFFECT = 0;

    public HeroTemplateVO heroTemp;
    public WorldBossTemplateVO worldbossTemp;
    private ParticleSystem worldBossEffect;
    private anniversaryBossTemplateVO hitPlannnerTemp;
    public HeroSkillTemplateVO heroSkillTemp;
    public PvpShowTemplateVO pvpShowTemp;

    /// <summary>
    /// The opposing actor; attack, skill and round code reads its positions and writes its hp and
    /// mp directly, so it must be assigned before a round plays.
    /// </summary>
    public PvpActorAI enemyActorAI;


    /// <summary>
    /// Current and maximum hp as shown on the panel; PlayHurt clamps curHp to the range 0..maxHp,
    /// and InitRound/PlayRound overwrite both from the server round.
    /// </summary>
    long curHp;
    long maxHp;
    public int curMp;
    
    //buff相关
    private int stackCount = 0;
    private Dictionary<int, EffectData> dictBuff;
    /// <summary>
    /// Per-round amounts copied from PVPRoundInfo by PlayRound. They are spent either all at once
    /// in ShowAttackDamage or piece by piece across skill key frames in UpdateCastSkill.
    /// </summary>
    long roundMyDamage;
    long roundMyCure;

    long roundEnemyDamage;
    long roundEnemyCure;
    /// <summary>
    /// Bit flags from the round's attackType: 1 means skill, 2 crit, 4 dodge, 8 parry, and 16 a
    /// round applied with no animation; PlayHurt and PlayRound test these bits.
    /// </summary>
    int roundType;
    public int skillId;//当前技能
    SkillTemplateVO skillTemp;
    int skillComboNum;//连击数量
    /// <summary>
    /// Sum of the damage slices dealt during one skill; StopRound resets it when a new round number
    /// starts, and UpdateCastSkill shows its negation as the skill total.
    /// </summary>
    long skillTotalDamage;
    /// <summary>
    /// False while an action plays and true once it finishes; each state method in this class sets
    /// it on entry or exit.
    /// </summary>
    public bool isActionEnd = false;
    public bool isSecondTeam = false;
    
    /// <summary>
    /// 回合数用于更新血量和MP
    /// 回合内技能或者攻击结束，扣除伤害
    /// </summary>
    int roundNumber = -1;
    /// <summary>
    /// Extra attack swings still to play this round; PlayRound sets it from attackCount minus one,
    /// and ShowAttackDamage counts it down, re-entering Attack each time.
    /// </summary>
    int curAttackCount;

    public HeroBean thisHeroBean;
    public Vector3 thisStandPos;
    public Vector3 thisFightPos;
    private Vector3 thisHelpPos;

    [HideInInspector]
    public bool helpInBattle;
    private Vector3 portalAimPos;
    private float showSmoke1Time;
    private float showSmoke2Time;
    private int skillShowId = 0;
    private int killNum = 0;

    /// <summary>
    /// Cast phase: 1 waits for the start frame, 2 holds the darkened screen, 3 deals the key-frame
    /// hits, and 5 waits for the animation to end.
    /// </summary>
    int skillEffectPlaying = 0;
    float skillEffectStartTime;
    float skillEffectTime = 0.05f;
    /// <summary>
    /// Multiplies Time.deltaTime in UpdateTimer, so every stateTimer comparison in this class runs
    /// at this rate.
    /// </summary>
    float myTimeScale = 1f;

    bool isWorldBoss = false;
    bool isHitPlannnerBoss = false;

    /// <summary>
    /// Anchor for the floating damage tips; InitData points it at this actor's own transform.
    /// </summary>
    Transform transDamage;
    HitPlannnerFaceCtrl hitPlannnerFaceCtrl;
    float skillKeyNum = 0;
    /// <summary>
    /// 根据技能类型设置每次特效触发时间
    /// </summary>
    List<float> skillKeyTime = new List<float>();
    /// <summary>
    /// The round record most recently passed to InitRound or PlayRound, handed to CheckAddBuff when
    /// buffs are refreshed.
    /// </summary>
    public PVPRoundInfo myRoundInfo;
    #region Base
    /// <summary>
    /// Sets up the actor for a battle. It resolves templates, flags boss modes, places the actor
    /// off-screen facing the enemy side, then calls Init() to reset stats and load the model. If
    /// either hero template is missing, it logs the error and returns before the actor is
    /// activated.
    /// </summary>
    public void Init(bool me, HeroBean heroBean, Vector3 standPos, Vector3 fightPos,bool isSecond=false)
    {
        thisHeroBean = heroBean;
        thisStandPos = standPos;
        thisFightPos = fightPos;

        isSecondTeam = isSecond;

        this.heroTemp = StaticDataCenter.GetHeroTemplate(this.thisHeroBean.heroId);
        // Boss mode applies only when fightCap is −1 and the current PvP type matches; the same
        // check with HitPlannner selects the other boss mode.
        isWorldBoss = this.thisHeroBean.fightCap == -1 && PvpDataCenter.pvpType == EmPVPType.WorldBoss;//fightcap为-1表示世界
        isHitPlannnerBoss = this.thisHeroBean.fightCap == -1 && PvpDataCenter.pvpType == EmPVPType.HitPlannner;

        if (isWorldBoss)
        {
            worldbossTemp = WorldBossTemplateVODataCenter.GetTemplateVO(WorldBossDataCenter.curWorldBossInfo.code, true);
            // The boss particle effect is loaded once and kept, so a later Init only restarts it.
            if (worldBossEffect == null)
            {
                LoadWorldBossEffect();
            }
            else
            {
                worldBossEffect.Play();
            }
        }
        else if (isHitPlannnerBoss)
        {
            if (HitPlannnerDataCenter.GetPlannnerInfo != null)
            {
                hitPlannnerTemp = anniversaryBossTemplateVODataCenter.GetTemplateVO(HitPlannnerDataCenter.GetPlannnerInfo.bossId, true);
            }
            if (worldBossEffect == null)
            {
                LoadWorldBossEffect();
            }
            else
            {
                worldBossEffect.Play();
            }
        }

        this.heroSkillTemp = HeroSkillTemplateVODataCenter.GetTemplateVO(this.thisHeroBean.heroId, true);

        if (this.heroTemp == null || this.heroSkillTemp == null)
        {
            Debug.LogError("PvpActorAI.Init Error: HeroTemplateVO or HeroSkillTemplateVO is null for ID=" + this.thisHeroBean.heroId);
            return;
        }

        this.isCampHero = me;
        this.gameObject.SetActive(true);
        // Camp heroes face +x (right) and enemies face −x, matching the spawn offsets below.
        this.myTransform.rotation = Quaternion.LookRotation(isCampHero  ? Vector3.right : Vector3.left);
        //英雄开始先在站位车离的地方，然后跑到站位置面向敌人
        if (this.isCampHero)
        {
            // For example, with a stand position at x = 200, a camp hero starts at x = −800 and an
            // enemy at x = 1200.
            myTransform.position = this.thisStandPos - new Vector3(RUN_TO_STAND_DISTANCE, 0, 0);
        }
        else
        {
            myTransform.position = this.thisStandPos + new Vector3(RUN_TO_STAND_DISTANCE, 0, 0);
        }

        this.Init();
    }

    /// <summary>
    /// Resets mp to 0 and hp to baseHp, then loads a model. The HitPlannner boss uses its own
    /// model, otherwise the skin's model is used, otherwise the hero model together with any
    /// artifact on the hero.
    /// </summary>
    public void Init() 
    {
        this.curMp = 0;
        // Both values start equal to baseHp; InitRound and PlayRound later replace them with
        // server values.
        this.maxHp = this.curHp = this.thisHeroBean.baseHp;
        isActionEnd = false;

        
        this.skinTemp = HeroDataCenter.GetSkinTemplateVOBySkinList(this.thisHeroBean.skinList);
        this.InitData(this.thisHeroBean.heroId);
       
        // No model is loaded in boss mode when the plannner info or its template is absent.
        if (isHitPlannnerBoss && HitPlannnerDataCenter.GetPlannnerInfo != null)
        {
            anniversaryBossTemplateVO tempVO = HitPlannnerDataCenter.GetCurPlannnerVO();
            if (tempVO != null)
            {
                this.LoadActorAsset(tempVO.model);
            }
        }
        else
        {
            if (this.skinTemp != null)
            {
                this.LoadActorAsset(this.skinTemp.model);
            }
            else
            {
                ArtifactDataInfo info = ArtifactDataCenter.GetArtifactOnHero(this.thisHeroBean.heroKey);
                if (info != null)
                {
                    this.SetArtifactLoadInfo(info);
                }
                if (this.heroTemp != null)
                {
                    this.LoadActorAsset(this.heroTemp.model);
                }
            }
        }
    }
    #endregion

    #region InitData
    /// <summary>
    /// Derives attack effects, size and scale from the templates. It relies on heroTemp and
    /// heroSkillTemp being non-null, which Init(me, …) checks before reaching here.
    /// </summary>
    protected  override void InitData(int actorId)
    {
        base.InitData(0);
        // Each of the three attack slots maps to its show template's effect id, or 0 when the slot
        // is unset; pvpShowTemp is left holding the last configured slot's template.
        if (this.heroSkillTemp.attackSkillPVP1 > 0)
        {
            this.pvpShowTemp = PvpShowTemplateVODataCenter.GetTemplateVO(this.heroSkillTemp.attackSkillPVP1, true);
            this.attackEffect1 = this.pvpShowTemp.effectId;
        }
        else
        {
            this.attackEffect1 = 0;
        }
        if (this.heroSkillTemp.attackSkillPVP2 > 0)
        {
            this.pvpShowTemp = PvpShowTemplateVODataCenter.GetTemplateVO(this.heroSkillTemp.attackSkillPVP2, true);
            this.attackEffect2 = this.pvpShowTemp.effectId;
        }
        else
        {
            this.attackEffect2 = 0;
        }
        if (this.heroSkillTemp.attackSkillPVP3 > 0)
        {
            this.pvpShowTemp = PvpShowTemplateVODataCenter.GetTemplateVO(this.heroSkillTemp.attackSkillPVP3, true);
            this.attackEffect3 = this.pvpShowTemp.effectId;
        }
        else
        {
            this.attackEffect3 = 0;
        }

        killNum = 0;       
        this.attackIndex = 0;

        this.skillId = 0;       
        this.skillComboNum = 0;
        this.skillTotalDamage = 0;

        this.roundNumber = -1;

        transDamage = myTransform;

        // Identity and speed are written to both actorInfo and its backup copy so they start out
        // equal.
        actorInfoBackUp.myId = actorInfo.myId = this.heroTemp.heroID;
        actorInfoBackUp.moveSpeed = actorInfo.moveSpeed = ACTOR_MOVE_SPEED;
        if (this.skinTemp != null)
        {
            // Height is the template height minus 50, and the collider radius becomes the actor
            // size; a skin's values take precedence over the hero's.
            this.actorHeight = this.skinTemp.high - 50;
            this.actorSize = this.skinTemp.colliderRadius;
        }
        else
        {
            this.actorHeight = this.heroTemp.high - 50;
            this.actorSize = this.heroTemp.colliderRadius;
        }

        //boss变大后尺寸需要从boss的模板中读取数据
        if (isWorldBoss)
        {
            // Template scale is stored in ten-thousandths, with 0 meaning unscaled. For example,
            // scale 15000 gives modelScale 1.5, and with high = 200 the actorHeight becomes 300.
            modelScale = worldbossTemp.scale==0 ? 1f: worldbossTemp.scale / 10000f;
            actorHeight = modelScale * heroTemp.high;

            //加载世界boss需要的特效
            EffectController.LoadEffectAsset(this, MUtils.worldbossEffectName);
        }
        else if (isHitPlannnerBoss)
        {
            // A missing HitPlannner template falls back to scale 1 and keeps the height set above.
            modelScale = hitPlannnerTemp == null ? 1f : hitPlannnerTemp.scale == 0 ? 1f : hitPlannnerTemp.scale / 10000f;
            if (hitPlannnerTemp != null)
                actorHeight = modelScale * hitPlannnerTemp.high;

            //加载世界boss需要的特效
            EffectController.LoadEffectAsset(this, MUtils.worldbossEffectName);
        }
    }

    /// <summary>
    /// Runs after the model exists: it sets every child transform to the Hero or Enemy layer by
    /// side, adds a shadow and the boss face controller, then raises the tip offset and enters
    /// Idle.
    /// </summary>
    protected override void InitAtt()
    {
        Transform[] allChild = this.gameObject.GetComponentsInChildren<Transform>();
        int layer = this.isCampHero ? LayerMask.NameToLayer("Hero") : LayerMask.NameToLayer("Enemy");
        for (int i = 0; i < allChild.Length; ++i)
        {
            allChild[i].gameObject.layer = layer;
        }
        this.CreateShadow(0);

        if (isHitPlannnerBoss)
        {
            CreateHitPlannnerFaceCtrl(layer);
        }

        base.InitAtt();
        // This runs after base.InitAtt so the raise applies on top of whatever the base sets.
        this.damageTipOffset.y += PVP_BATTLE_TIP_OFFSET_Y;
        this.ChangeState(ActorStatus.Idle);
    }

    /// <summary>
    /// Looks up a show template by id without forcing a load and preloads that template's effect
    /// when one exists.
    /// </summary>
    private void PreloadSkillEffect(int showId)
    {
        PvpShowTemplateVO vo = PvpShowTemplateVODataCenter.GetTemplateVO(showId, false);
        if (vo != null)
        {
            EffectController.PreloadEffect(this, vo.effectId);
        }
    }

    /// <summary>
    /// Preloads effects for every configured attack slot so the first attack does not stall on
    /// loading.
    /// </summary>
    protected override void InitEffect()
    {
        base.InitEffect();

        //预加载必须的资源
        if (this.heroSkillTemp.attackSkillPVP1 != 0)
        {
            this.pvpShowTemp = PvpShowTemplateVODataCenter.GetTemplateVO(this.heroSkillTemp.attackSkillPVP1, true);
            if(this.pvpShowTemp != null)
            {
                PreloadSkillEffect(this.pvpShowTemp.effectId);
            }
        }
        if (this.heroSkillTemp.attackSkillPVP2 != 0)
        {
            this.pvpShowTemp = PvpShowTemplateVODataCenter.GetTemplateVO(this.heroSkillTemp.attackSkillPVP2, true);
            if (this.pvpShowTemp != null)
            {
                PreloadSkillEffect(this.pvpShowTemp.effectId);
            }
        }
        if (this.heroSkillTemp.attackSkillPVP3 != 0)
        {
            this.pvpShowTemp = PvpShowTemplateVODataCenter.GetTemplateVO(this.heroSkillTemp.attackSkillPVP3, true);
            if (this.pvpShowTemp != null)
            {
                PreloadSkillEffect(this.pvpShowTemp.effectId);
            }
        }

        EffectController.PreloadEffect(this, this.attackEffect1);
        EffectController.PreloadEffect(this, this.attackEffect2);
        EffectController.PreloadEffect(this, this.attackEffect3);
    }

    public override void StartBorn()
    {
        this.ChangeState(ActorStatus.Born);
    }

    public override void StartBattle()
    {
        this.ChangeState(ActorStatus.Move);
    }

    /// <summary>
    /// Loads the boss particle asset asynchronously; OnWorldBossEffectLoaded builds the object when
    /// loading finishes.
    /// </summary>
    private void LoadWorldBossEffect()
    {
        AssetBundleLoader.GetInstance().LoadAsset(MUtils.worldbossEffectName, new AssetBundleLoader.LoadFileFinish(OnWorldBossEffectLoaded), TemporaryAssetType.Null);
    }

    /// <summary>
    /// The object is created only when the loader's asset table holds the loaded name.
    /// </summary>
    private void OnWorldBossEffectLoaded(string asset)
    {
        if (AssetBundleLoader.assets.ContainsKey(asset))
        {
            UnityEngine.Object assetObj = AssetBundleLoader.assets[MUtils.worldbossEffectName];

            CreateWorldBossEffectObj(assetObj);
        }
    }

    /// <summary>
    /// Instantiates the effect as a child of this actor with zero local offset, so it follows the
    /// actor; it is placed on the Enemy layer whichever side the actor is on.
    /// </summary>
    private void CreateWorldBossEffectObj(UnityEngine.Object assetObj)
    {
        GameObject obj = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(assetObj, Vector3.one, Quaternion.identity);
        obj.transform.parent = this.transform;
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localRotation = Quaternion.identity;
        MUtils.SetAllChildLayer(obj.transform, LayerMask.NameToLayer("Enemy"));
        
        worldBossEffect = obj.GetComponent<ParticleSystem>();

        if (worldBossEffect != null)
        {
            worldBossEffect.Play();
        }
    }

    /// <summary>
    /// Reuses an existing face controller by reactivating it, otherwise instantiates the
    /// HitPlannnerFaceCtrl prefab from Resources. Either way the controller is reinitialized
    /// through InitCtrl.
    /// </summary>
    private void CreateHitPlannnerFaceCtrl(int _layer)
    {
        if (hitPlannnerFaceCtrl != null)
        {
            hitPlannnerFaceCtrl.gameObject.SetActive(true);
        }
        else
        {

            GameObject facePrefab = Resources.Load("HitPlannnerFaceCtrl") as GameObject;

            if (facePrefab != null)
            {
                GameObject obj = GameObject.Instantiate(facePrefab);

                // The face is parented to the EffectPoint.Tou point with identity local transform
                // and takes the actor's layer.
                obj.transform.SetParent(GetPoint(EffectPoint.Tou));
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localRotation = Quaternion.identity;

                MUtils.SetAllChildLayer(obj.transform, _layer);

                hitPlannnerFaceCtrl = obj.GetComponent<HitPlannnerFaceCtrl>();
            }
        }

        if (hitPlannnerFaceCtrl != null)
        {
            hitPlannnerFaceCtrl.InitCtrl();
        }
    }
    
    /// <summary>
    /// Advances the timer and runs the current state only while canUpdate is set.
    /// </summary>
    protected override void Update()
    {
        if (this.canUpdate)
        {
            //每帧基本逻辑
            this.UpdateTimer();

            this.UpdateState();
        }
    }
    protected override void UpdateTimer()
    {
        // stateTimer is the clock that every Update… method compares against stateDuration and the
        // key times.
        this.stateTimer += Time.deltaTime * myTimeScale;
    }
    #endregion

    #region Fighting State Logic
    #region 胜负
    /// <summary>
    /// 胜负
    /// </summary>
    /// <param name="isWin"></param>
    public override void WinLose(bool isWin)
    {
        // A loser already in Die moves to Lose; any other loser plays Die first.
        if (isWin)
        {
            this.ChangeState(ActorStatus.Win);
        }
        else
        {
            if (this.curState == ActorStatus.Die)
            {
                this.ChangeState(ActorStatus.Lose);
            }
            else
            {
                this.ChangeState(ActorStatus.Die);
            }
        }
    }
    #endregion

    #region 出生状态
    /// <summary>
    /// 出生
    /// </summary>
    protected override void EnterBorn()
    {
        // Plays the run animation while UpdateBorn walks the actor from its spawn point to
        // thisStandPos.
        isActionEnd = false;
        this.actorAnim.PlayAni(AniType.PaoBu01, 1f);
        SetFaceCtrl(HitPlannnerFaceType.Idle);
    }

    protected override void UpdateBorn()
    {
        // MoveTo returns true on arrival. The actor then idles facing thisFightPos and tells the
        // level manager it has finished arriving; until then it keeps looking toward the fight
        // position.
        if (this.MoveTo(this.thisStandPos))
        {
            this.ChangeState(ActorStatus.AttackIdle);
            isActionEnd = true;
            this.LookTo(this.thisFightPos);
            LevelManagerPVP.instance.HeroBornOver();
        }
        else
        {
            this.LookTo(this.thisFightPos);
        }
        
    }

    protected override void QuitBorn()
    {
        base.QuitBorn();
        // Second-team actors are hidden once they arrive and stay hidden until a portal brings
        // them in.
        SetInvisible(isSecondTeam);//如果为侠客组则需要先隐藏
    }

    public void InitHelpPos(Vector3 helpPos)
    {
        thisHelpPos = helpPos;
    }

    /// <summary>
    /// Swaps the actor in or out as a helper: it plays effect 20 at the old spot, picks the target
    /// (help position or stand position), raises speed to 2400 and enters Portal.
    /// </summary>
    public void HelpInOrOut(bool helpIn)
    {
        //替补上场
        EffectController.PlayEffectRelease(20, myTransform.position);
        helpInBattle = helpIn;//助战状态
        if (helpIn)
        {
            //上场
            portalAimPos = this.thisHelpPos;
        }
        else
        {
            //下场
            portalAimPos = this.thisStandPos;
        }
        actorInfo.moveSpeed = 2400;
        this.ChangeState(ActorStatus.Portal);
    }

    #endregion

    

    #region 传送状态

    /// <summary>
    /// The actor travels invisibly during the portal; stateDuration is set to one second.
    /// </summary>
    protected override void EnterPortal()
    {
        stateDuration = 1f;
        
        SetInvisible(true);
    }

    protected override void QuitPortal()
    {
        // The restore is skipped if the state is still Portal when this runs; otherwise it plays
        // the arrival effect 21, restores normal speed and visibility, and faces the fight
        // position.
        if (curState == ActorStatus.Portal)
        {
            return;
        }
        EffectController.PlayEffectRelease(21, myTransform.position);//传回来了
        actorInfo.moveSpeed = ACTOR_MOVE_SPEED;
        SetInvisible(false);
        // A helper arriving in battle asks the level manager to play its helper round.
        if (helpInBattle)
        {
            //播放当前处于高速状态的回合
            LevelManagerPVP.instance.PlayHelpRound();
        }
        this.LookTo(thisFightPos);
    }

    protected override void UpdatePortal()
    {
        // On arrival the actor turns toward the enemy's fight position and enters AttackIdle only
        // once LookTo reports that it faces it.
        if (MoveTo(portalAimPos))
        {
            if (this.LookTo(enemyActorAI.thisFightPos))
            {
                this.ChangeState(ActorStatus.AttackIdle);
                isActionEnd = true;
            }
        }
        else
        {
            LookTo(portalAimPos);
        }
    }
    #endregion

    #region 移动状态

    protected override void EnterMove()
    {
        this.actorAnim.PlayAni(AniType.PaoBu01, 1f);
    }

    protected override void UpdateMove()
    {
        // The first round starts only after the actor both reaches thisFightPos and faces the
        // enemy's fight position; LookTo may need several frames.
        if (this.MoveTo(this.thisFightPos))
        {
            if (this.LookTo(this.enemyActorAI.thisFightPos))
            {
                this.ChangeState(ActorStatus.AttackIdle);
                isActionEnd = true;
                //当移动至屏幕中间时为第一回合开始，如果是助战状态则更换自动播放开启为false
                LevelManagerPVP.instance.StartFight();                
            }
            else
            {
                this.LookTo(this.thisFightPos);
            }
        }
        else
        {
            this.LookTo(this.thisFightPos);
        }

        // Every frame of movement calls Ejection on each held buff effect.
        if (dictBuff != null)
        {
            foreach (KeyValuePair<int, EffectData> kvp in dictBuff)
            {
                if (kvp.Value != null)
                {
                    kvp.Value.Ejection();
                }
            }
        }
    }
    #endregion

    #region 胜利状态
    protected override void EnterWin()
    {
        // killNum counts consecutive wins for this actor and is pushed to the panel as the kill
        // combo for its side.
        killNum++;
        LevelManagerPVP.pvpPanel.SetHeroKillCombo(isCampHero, killNum);//对面杀死的英雄数目,数据更新在panel中
        this.actorAnim.PlayAni(AniType.ZhanDouDaiJi01, 1f);
    }
    public bool  InLoseState()
    {
        return curState == ActorStatus.Lose;
    }
    #endregion

    #region 失败状态

    protected override void EnterLose()
    {
        isActionEnd = false;
        // Losing resets this side's combo on the panel to 0, and the lose effect 5 is put on the
        // same layer as the actor.
        LevelManagerPVP.pvpPanel.SetHeroKillCombo(isCampHero, 0);//对面杀死的英雄数，重新置0
        EffectData effect = EffectController.PlayEffect(5, this, EffectPlayType.RELEASE);
        if (effect != null)
        {
            if (isCampHero)
            {
                effect.gameObject.layer = LayerMask.NameToLayer("Hero");
            }
            else
            {
                effect.gameObject.layer = LayerMask.NameToLayer("Enemy");
            }
        }
        stateDuration = 1f;
    }

    protected override void UpdateLose()
    {
        // After the one-second lose effect the actor idles and reports its side to NextBattle.
        if (this.stateTimer > stateDuration)
        {
            isActionEnd = true;
            this.ChangeState(ActorStatus.LoseIdle);           
            //俩个英雄都处于loseIdle状态则执行nextbattle
            LevelManagerPVP.instance.NextBattle(isCampHero);
        }
    }
    
    protected override void EnterLoseIdle()
    {
         
    }
    #endregion

    #region 待机状态
    protected override void EnterIdle()
    {
        this.actorAnim.PlayAni(AniType.ZhanDouDaiJi01, 1f);
    }
    #endregion

    #region 攻击待机状态
    protected override void EnterAttackIdle()
    {
        SetFaceCtrl(HitPlannnerFaceType.Idle);
        this.actorAnim.PlayAni(AniType.ZhanDouDaiJi01, 1f);
    }
    #endregion

    #region 被攻击
    /// <summary>
    /// 被攻击状态，播放受击动画
    /// </summary>
    protected override void EnterBeHurt()
    {
        isActionEnd = false;
        SetFaceCtrl(HitPlannnerFaceType.Damage);
        // The hit animation's length becomes the state duration, so UpdateBeHurt waits for it to
        // finish before calling NextRound.
        this.stateDuration = this.actorAnim.PlayAni(AniType.BeiJi01, 1f);
    }

    protected override void UpdateBeHurt()
    {
        if (this.stateTimer >= stateDuration)
        {
            this.ChangeState(ActorStatus.AttackIdle);
            isActionEnd = true;
            //受击结束后都为角色待机状态则继续回合
            LevelManagerPVP.instance.NextRound();
        }
    }

    //显示血量和被攻击动画
    public void PlayHurt(int type, long damage, long cure, int effectId, bool lastHit = true, bool hurtHit = false)
    {
        // Damage and cure are both added as given, so a hit lowers hp only when damage is
        // negative. For example, curHp 500 plus damage −700 gives −200, which is clamped to 0, and
        // an over-heal is clamped to maxHp.
        this.curHp = this.curHp + damage + cure;
        if (this.curHp < 0L)
        {
            this.curHp = 0;
        }
        else if (this.curHp > this.maxHp)
        {
            this.curHp = this.maxHp;
        }

        // The dodge tip is shown whenever bit 4 is set, independently of the damage and cure tips
        // below.
        if ((type & 4) != 0)
        {
            BattleTipsMgr.instance.ShowDodge(this.transDamage.position + this.damageTipOffset);
            if (isHitPlannnerBoss)
            {
                LevelManagerPVP.instance.ShowPlannnerTalk(EmHitPlannnerPopType.DODGE);
            }            
        }
        if (cure != 0L)
        {
            BattleTipsMgr.instance.ShowCure(this.transDamage.position + this.damageTipOffset, cure);
            PlayHealEffect(effectId);
        }
        if (damage != 0L)//0为普通攻击，1为技能，2为暴击，4为闪避，是位运算
        {
            // Tip priority: crit plus parry (bits 2 and 8), then crit alone, then parry alone,
            // then skill style for bits 1 or 16, and finally plain damage.
            if ((type & 2) != 0 && (type & 8) != 0)
            {
                BattleTipsMgr.instance.ShowCritAndBlock(this.transDamage.position + this.damageTipOffset, damage);
            }
            else if ((type & 2) != 0)
            {
                BattleTipsMgr.instance.ShowCrit(this.transDamage.position + this.damageTipOffset, damage);
            }
            else if ((type & 8) != 0)
            {
                BattleTipsMgr.instance.ShowParry(this.transDamage.position + this.damageTipOffset, damage);
            }
            else
            {
                if ((type & 1) != 0 || (type & 16) != 0)
                {
                    BattleTipsMgr.instance.ShowDamageSkill(this.transDamage.position + this.damageTipOffset, damage);
                }
                else
                {
                    BattleTipsMgr.instance.ShowDamage(this.transDamage.position + this.damageTipOffset, damage);
                }
            }
            if (isHitPlannnerBoss && curHp > 0)
            {
                LevelManagerPVP.instance.ShowPlannnerTalk(EmHitPlannnerPopType.TAKEDAMAGE);
            }
            // Death needs both hp at 0 and lastHit, so intermediate skill slices never kill; a
            // non-lethal hit enters BeHurt only when hurtHit is set.
            if (lastHit && curHp == 0L)
            {
                this.ChangeState(ActorStatus.Die);
            }
            else if (hurtHit)
            {
                this.ChangeState(ActorStatus.BeHurt);
            }
           
            PlayHitEffect(effectId);//被攻击特效
        }
    }
    #endregion

    #region 死亡状态
    protected override void EnterDie()
    {
        StackBomb();
        isActionEnd = false;
        this.stateDuration = this.actorAnim.PlayAni(AniType.SiWang01, 1f);
    }

    protected override void UpdateDie()
    {
        // When the death animation ends, a pending revive flag (set by a type-50 buff in AddBuff)
        // is consumed once and leads to Reborn; otherwise the round advances.
        if (this.stateTimer >= stateDuration)
        {
            if (isReborn)
            {
                isReborn = false;
                this.ChangeState(ActorStatus.Reborn);
            }
            else
            {
                isActionEnd = true;
                //死亡状态的动画完整播放之后直接进入下一回合
                LevelManagerPVP.instance.NextRound();
            }
        }
    }
    #endregion

    #region 复活状态
    /// <summary>
    /// Plays revive effect 6 and waits one second before returning to AttackIdle and advancing the
    /// round.
    /// </summary>
    protected override void EnterReborn()
    {
        EffectController.PlayEffect(6, this, EffectPlayType.RELEASE);
        stateDuration = 1f;
    }

    protected override void UpdateReborn()
    {
        if (this.stateTimer >= stateDuration)
        {
            this.ChangeState(ActorStatus.AttackIdle);
            isActionEnd = true;
            LevelManagerPVP.instance.NextRound();
        }
    }


    #endregion

    #region 能量攻击
    protected override void EnterAttack()
    {
        isActionEnd = false;

        // Attack slots cycle through the configured ones: all three give 0→1→2→0, slots 1 and 2
        // give 0→1→0, and slot 1 alone stays at 0.
        if (attackIndex == 0)
        {
            this.skillAnimType = AniType.GongJi01_PVP;
            skillShowId = this.heroSkillTemp.attackSkillPVP1;
            if (heroSkillTemp.attackSkillPVP2 > 0)
            {
                attackIndex = 1;
            }
        }
        else if (attackIndex == 1)
        {
            this.skillAnimType = AniType.GongJi02_PVP;
            skillShowId = this.heroSkillTemp.attackSkillPVP2;
            if (heroSkillTemp.attackSkillPVP3 > 0)
            {
                attackIndex = 2;
            }
            else
            {
                attackIndex = 0;
            }
        }
        else if (attackIndex == 2)
        {
            this.skillAnimType = AniType.GongJi03_PVP;
            skillShowId = this.heroSkillTemp.attackSkillPVP3;
            attackIndex = 0;
        }

        // The animation length bounds the state; the key frame and smoke times are measured from
        // state entry.
        this.stateDuration = this.actorAnim.PlayAni(this.skillAnimType, 1f);
        this.pvpShowTemp = PvpShowTemplateVODataCenter.GetTemplateVO(this.skillShowId, true);
        if (this.pvpShowTemp != null)
        {
            this.showSmoke1Time = StaticDataCenter.GetFrameTime(this.pvpShowTemp.smokeFrame1) / ANIM_ATTACK_SPEED;
            this.showSmoke2Time = StaticDataCenter.GetFrameTime(this.pvpShowTemp.smokeFrame2) / ANIM_ATTACK_SPEED;
            // For normal attacks keyFrame holds a single frame number, parsed with int.Parse, so a
            // non-numeric value throws here.
            this.attackKeyframeTime = StaticDataCenter.GetFrameTime(int.Parse(this.pvpShowTemp.keyFrame)) / ANIM_ATTACK_SPEED;
            // The key time is clamped to the animation length so the hit always lands before
            // UpdateAttack's end check can fire.
            if (this.attackKeyframeTime > stateDuration)
            {
                this.attackKeyframeTime = stateDuration;
            }
            this.attackEffects = this.pvpShowTemp.effectId;

            if (this.attackEffects > 0)
            {
                EffectController.PlayEffect(this.attackEffects, this, EffectPlayType.RELEASE);
            }
        }
        else
        {
            // Without a show template the hit lands halfway through the animation and no effects
            // or smoke play.
            this.showSmoke1Time = this.showSmoke2Time = 0f;
            this.attackKeyframeTime = this.stateDuration * 0.5f;
            this.attackEffects = 0;
        }

        // Reset so the hit fires exactly once per entry into Attack.
        this.attackCasted = false;
        SetFaceCtrl(HitPlannnerFaceType.Attack);
    }

    protected override void UpdateAttack()
    {
        this.UpdateSmokeEffect();

        // At the key time this refreshes buffs, plays the attack sound and launches the effect as
        // a bullet toward the enemy.
        if (!this.attackCasted && this.stateTimer >= this.attackKeyframeTime)
        {
            LevelManagerPVP.instance.CheckAddBuff(myRoundInfo);	
            this.attackCasted = true;

            //播放音效
            AudioMgr.PlaySound(this.heroSkillTemp.gongji);

            if (this.attackEffects > 0)
            {
                //创建并飞出子弹
                this.attackBullet = EffectController.PlayEffect(this.attackEffects, this, EffectPlayType.FLIGHT);
                if (this.attackBullet != null)
                {
                    // If the bullet cannot be shot, the damage is shown immediately and the method
                    // returns for this frame.
                    if (this.attackBullet.ShootBulletPVP(this, this.enemyActorAI) == null)
                    {
                        ShowAttackDamage(this.attackEffects);
                        return;
                    }
                }
                else
                {
                    EffectController.PlayEffectPlace(this.attackEffects, this.enemyActorAI.myTransform.position, Quaternion.identity);
                }
            }

            // When no bullet exists (no effect, or it failed to create), the damage is applied at
            // once; when a bullet was launched, nothing in this method applies the damage.
            if (this.attackBullet == null)
            {
                ShowAttackDamage(this.attackEffects);
            }
        }
        else
        {
            //动画播放完成
            if (this.stateTimer >= this.stateDuration)
            {
                this.ChangeState(ActorStatus.AttackIdle);
            }
        }
    }

    /// <summary>
    /// Applies this swing's stored amounts: self first when any are nonzero, then the enemy using
    /// roundType's flags. It then plays the next swing or calls NextRound. The amounts are not
    /// reduced, so each remaining swing repeats the per-swing share computed in PlayRound.
    /// </summary>
    public void ShowAttackDamage(int effectId)
    {
        if (roundMyDamage != 0 || roundMyCure != 0)
        {
            PlayHurt(0, roundMyDamage, roundMyCure, effectId);
            
        }
        this.RefreshHeroInfo();

        this.enemyActorAI.PlayHurt(this.roundType, roundEnemyDamage, roundEnemyCure, effectId);        
        this.enemyActorAI.RefreshHeroInfo();

        this.attackBullet = null;
        isActionEnd = true;

        if (curAttackCount > 0)
        {
            curAttackCount--;
            ChangeState(ActorStatus.Attack);
        }
        else
        {
            LevelManagerPVP.instance.NextRound();
        }
    }

    public void UpdateSmokeEffect()
    {
        // A smoke time of 0 means none or already played; setting it to 0 after playing makes each
        // smoke fire once per action.
        if (this.showSmoke1Time > 0 && this.stateTimer >= this.showSmoke1Time)
        {
            this.showSmoke1Time = 0;
            EffectController.PlayEffect(this.pvpShowTemp.smokeEffectId1, this, EffectPlayType.RELEASE);
        }

        if (this.showSmoke2Time > 0 && this.stateTimer >= this.showSmoke2Time)
        {
            this.showSmoke2Time = 0;
            EffectController.PlayEffect(this.pvpShowTemp.smokeEffectId2, this, EffectPlayType.RELEASE);
        }
    }

    protected override void QuitAttack()
    {
    }
    #endregion

    #region 释放技能
    int GetSkillEffectId(HeroBean heroBean, int skillId, int effectId)
    {
        int selecteSkillLevel = 0;   //选中的技能强化等级

        GrowupStarTemplateVO starVo = StaticDataCenter.GetGrowupskillTemplateVO(heroBean.heroId * 100 + heroBean.traitLv);
        if (starVo != null)
        {

        }

        // Without a skin template the show's own effect id is returned unchanged.
        if (skinTemp == null)
        {
            return effectId;
        }

        int result = effectId;
        switch (selecteSkillLevel)
        {
            case 1:
                result = skinTemp.effectId1;
                break;
            case 2:
                result = skinTemp.effectId2;
                break;
            case 3:
                result = skinTemp.effectId3;
                break;
        }
        return result;
    }
    protected override void EnterCastSkill()
    {
        isActionEnd = false;
                
        // Animation choice: a nonzero helpPosition uses JiNeng01_Shen; otherwise skillType 1 uses
        // JiNeng01, 5 uses JiNeng03, 7 uses the charge variant, and any other type uses JiNeng02.
        if (skillTemp.helpPosition == 0)
        {
            if (skillTemp.skillType == 1)
            {
                this.skillAnimType = AniType.JiNeng01_PVP;
            }
            else if (skillTemp.skillType == 5)
            {
                this.skillAnimType = AniType.JiNeng03_PVP;
            }
            else if (skillTemp.skillType == 7)
            {
                this.skillAnimType = AniType.JiNeng01_XuLi_PVP;
            }
            else
            {
                this.skillAnimType = AniType.JiNeng02_PVP;
            }
        }
        else
        {
            this.skillAnimType = AniType.JiNeng01_Shen;
        }
        skillShowId = this.skillId;
        this.stateDuration = this.actorAnim.PlayAni(this.skillAnimType, 1.0f);

        // skillKeyTime is rebuilt for each cast; UpdateCastSkill consumes it from the front.
        skillKeyTime.Clear();
        this.pvpShowTemp = PvpShowTemplateVODataCenter.GetTemplateVO(this.skillShowId, true);
        if (this.pvpShowTemp != null)
        {
            this.attackEffects = GetSkillEffectId(thisHeroBean, skillShowId, this.pvpShowTemp.effectId);
            this.skillEffectTime = StaticDataCenter.GetFrameTime(this.pvpShowTemp.blackFrame);
            this.skillEffectStartTime = StaticDataCenter.GetFrameTime(this.pvpShowTemp.zhuangbilityFrame);
            AudioMgr.PlaySound(this.pvpShowTemp.soundID);
    
            this.showSmoke1Time = StaticDataCenter.GetFrameTime(this.pvpShowTemp.smokeFrame1);
            this.showSmoke2Time = StaticDataCenter.GetFrameTime(this.pvpShowTemp.smokeFrame2);

            // keyFrame is a comma-separated list of frame numbers, one per damage slice; empty
            // entries, such as after a trailing comma, are skipped rather than parsed.
            string[] AttackTimeArr = pvpShowTemp.keyFrame.Split(',');
            skillKeyNum = AttackTimeArr.Length;//每个技能造成伤害的次数

            for (int i = 0; i < skillKeyNum; ++i)
            {
                if ( AttackTimeArr[i] != string.Empty)
                {
                    float _temp = StaticDataCenter.GetFrameTime(int.Parse(AttackTimeArr[i]));
                    skillKeyTime.Add(_temp);//保存每个阶段造成伤害的延迟时间
                }
            }

            EffectController.PlayEffect(this.attackEffects, this, EffectPlayType.RELEASE);    
        }
        else
        {
            this.showSmoke1Time = this.showSmoke2Time = 0f;
            this.attackEffects = 0;
            this.skillEffectTime = 0;
            this.skillEffectStartTime = 0f;
            // Without a show template a single hit lands at half the animation length.
            this.skillKeyTime.Add(stateDuration * 0.5f);
        }       

        if(LevelManagerPVP.pvpPanel!=null)
            LevelManagerPVP.pvpPanel.ShowSkillName(this.myTransform, StormLocalization.Get(this.skillTemp.nameId), this.actorHeight);
        // Starts the cast sequence at phase 1; UpdateCastSkill advances it.
        skillEffectPlaying = 1;
        SetFaceCtrl(HitPlannnerFaceType.Cast);
    }

    /// <summary>
    /// 设置脸部表情动作
    /// </summary>
    void SetFaceCtrl(HitPlannnerFaceType faceType)
    {
        // Only the HitPlannner boss with a created face controller changes expression; other
        // actors ignore the call.
        if (hitPlannnerFaceCtrl != null && isHitPlannnerBoss)
        {
            hitPlannnerFaceCtrl.SetFaceTexture(faceType);
        }
    }

    protected override void UpdateCastSkill()
    {

        this.UpdateSmokeEffect();   //释放技能状态

        // Phase 1→2 happens at the start frame: effect 18 plays at the caster and the screen
        // filter turns on for this caster.
        if (skillEffectPlaying == 1 && stateTimer >= skillEffectStartTime)
        {
            EffectController.PlayEffectRelease(18, myTransform.position);
            LevelManagerPVP.instance.CastSkillScreenEffects(true, this);    //屏幕滤镜

            skillEffectPlaying = 2;
        }
        // Phase 2→3 happens after blackFrame's duration beyond the start: the filter is cleared
        // and the skill effect is flown and placed.
        if (skillEffectPlaying == 2 && this.stateTimer > skillEffectTime + skillEffectStartTime)
        {
            LevelManagerPVP.instance.CastSkillScreenEffects(false, null);   //屏幕滤镜
           
            //播放击中的特效
            EffectController.PlayEffect(attackEffects, this, EffectPlayType.FLIGHT);           
            //播放战斗特效
            skillEffectPlaying = 3;
            if (skillShowId == 8000004)//金泰妮技能单独处理，避免出现对面释放在自己身上
            {
                // For this one show id, a round that damages only the caster places the effect on
                // the caster; in every other case it is placed on the enemy.
                if (roundMyDamage != 0 && roundEnemyDamage == 0)
                {
                    EffectController.PlayEffectPlace(attackEffects, myTransform.position, Quaternion.identity);
                }
                else
                {
                    EffectController.PlayEffectPlace(attackEffects, enemyActorAI.myTransform.position, Quaternion.identity);
                }
            }
            else
            {
                EffectController.PlayEffectPlace(attackEffects, enemyActorAI.myTransform.position, Quaternion.identity);
            }
                
        }
      
      
        if (skillEffectPlaying == 3)
        {
            //执行多次伤害
            if (skillKeyTime.Count > 0)
            {
                // Only the earliest remaining key time is checked, so at most one slice lands per
                // frame and the times must be listed in ascending order.
                if (this.stateTimer > skillKeyTime[0])
                {
                    bool last = skillKeyTime.Count == 1;
                    //计算敌人受到扣血值
                    long damage = roundEnemyDamage / skillKeyTime.Count;
                    // Each slice takes the remaining amount divided by the slices left, so the
                    // last slice receives the remainder. For example, −100 over 3 slices gives
                    // −33, then −33 of the remaining −67, then the final −34.
                    roundEnemyDamage = roundEnemyDamage - damage;
                    skillTotalDamage += damage;

                    long cure = roundEnemyCure / skillKeyTime.Count;
                    roundEnemyCure = roundEnemyCure - cure;

                    //战斗演示
                    this.enemyActorAI.PlayHurt(roundType, damage, cure, attackEffects, last, true);
                    this.enemyActorAI.RefreshHeroInfo();

                    //如果自身有扣血则在自身显示扣血效果
                    if (roundMyDamage != 0 || roundMyCure != 0)
                    {
                        //自己处于加血状态，则显示一次加血效果
                        damage = roundMyDamage / skillKeyTime.Count;
                        // The caster's own damage and cure are split the same way and shown
                        // without triggering BeHurt.
                        roundMyDamage = roundMyDamage - damage;
                        cure = roundMyCure / skillKeyTime.Count;
                        roundMyCure = roundMyCure - cure;

                        PlayHurt(0, damage, cure, attackEffects, last, false);
                        RefreshHeroInfo();
                    }

                    if (pvpShowTemp != null)
                    {
                        CameraMoveEffect.ShakeCamera(pvpShowTemp);
                        if (pvpShowTemp.hitSoundID != 0)
                            AudioMgr.PlaySound(pvpShowTemp.hitSoundID);
                    }
                    // skillComboNum counts landed slices in the current round and is reset by
                    // StopRound.
                    skillComboNum++;

                    // Removing the consumed time lets the list's count serve as the number of
                    // slices remaining.
                    skillKeyTime.RemoveAt(0);//删除已经执行的扣血时间
                }
            }
            else
            {
                // With every slice dealt, buffs are refreshed once and the cast waits in phase 5.
                LevelManagerPVP.instance.CheckAddBuff(myRoundInfo);
                //结束扣血
                skillEffectPlaying = 5;

                // The accumulated skill total is shown only when the level manager reports this as
                // the last skill round.
                if (LevelManagerPVP.instance.IsLastSkillRound())
                {
                    LevelManagerPVP.pvpPanel.ShowSkillDamage(-skillTotalDamage);
                    //技能造成总伤害
                }
            }
        }

        if (skillEffectPlaying == 5)
        {
            // The round advances only after the full cast animation has played.
            if (this.stateTimer >= this.stateDuration)
            {
                this.ChangeState(ActorStatus.AttackIdle);
                isActionEnd = true;
                LevelManagerPVP.instance.NextRound();
            }
        }
    }

    /// <summary>
    /// Any exit from casting clears the screen filter, and a helper is sent back by the level
    /// manager.
    /// </summary>
    protected override void QuitCastSkill()
    {
        LevelManagerPVP.instance.CastSkillScreenEffects(false, null);
        if (helpInBattle)
        {
            LevelManagerPVP.instance.HelpActorBack();
        }
    }
    #endregion
    #endregion

    #region Ohter API
    public void StopMyAction()
    {
        this.actorAnim.PauseAnimation();
    }

    public void ContinueMyActoin()
    {
        this.actorAnim.ResumeAnimation();
    }
    #endregion

    /// <summary>
    /// 刷新界面
    /// </summary>
    public void RefreshHeroInfo()
    {
        // Helpers in battle do not write to the panel, so the displayed hp and mp stay those of
        // the main fighter.
        if (!helpInBattle)
        {
            LevelManagerPVP.pvpPanel.SetHeroInfo(this.isCampHero, this.curHp, this.maxHp, this.curMp);
        }
    }

    #region 回合演示模式
    /// <summary>
    /// Clears the per-round skill state; InitRound and PlayRound call it when the round number
    /// changes or has never been set.
    /// </summary>
    public void StopRound()
    {
        this.skillId = 0;        
        this.skillTotalDamage = 0;
        this.skillComboNum = 0;
    }
    /// <summary>
    /// 初始化回合
    /// </summary>
    /// <param name="roundInfo"></param>
    /// <param name="isBattle"></param>
    public void InitRound(PVPRoundInfo roundInfo, bool isBattle)
    {
        //更新英雄状态为战斗状态，显示的血量和蓝量更新
        this.myRoundInfo = roundInfo;//当前英雄对应的具体回合信息
        // The reset happens once per round number, so several records for the same round keep
        // accumulating skillTotalDamage.
        if (roundNumber != roundInfo.round || roundNumber == -1)
        {
            roundNumber = roundInfo.round;
            StopRound();
        }
        // Hp is taken as given from the record's myCurehp and mymaxhp fields, for both this actor
        // and the enemy.
        this.curHp = roundInfo.myCurehp;
        this.maxHp = roundInfo.mymaxhp;
        // Outside battle mode mp is shown as 0 for both sides.
        if (isBattle)
        {
            this.curMp = roundInfo.mymp;
        }
        else
        {
            this.curMp = 0;
        }
        this.RefreshHeroInfo();

        this.enemyActorAI.curHp = roundInfo.enemyCurehp;
        this.enemyActorAI.maxHp = roundInfo.enemymaxhp;
        if (isBattle)
        {
            this.enemyActorAI.curMp = roundInfo.enemymp;
        }
        else
        {
            this.enemyActorAI.curMp = 0;
        }

        this.enemyActorAI.RefreshHeroInfo();

        //刷新界面内的buff,开局刷新数据
        if (isBattle)
        {
            LevelManagerPVP.instance.CheckAddBuff(myRoundInfo);
        }       
    }

    /// <summary>
    /// 单独刷新MP
    /// </summary>
    /// <param name="mp"></param>
    public void InitRoundMp(byte mp)
    {
        // Updates only mp and the panel, leaving hp and the round state unchanged.
        curMp = mp;
        RefreshHeroInfo();
    }

    /// <summary>
    /// 播放回合
    /// </summary>
    /// <param name="roundInfo"></param>
    /// <returns></returns>
    public bool PlayRound(PVPRoundInfo roundInfo)
    {
        // Returns true when an animated state (CastSkill or Attack) was entered and will call
        // NextRound itself, and false when a bit-16 round was applied instantly and NextRound has
        // already been called.
        this.myRoundInfo = roundInfo;
        if (roundNumber != roundInfo.round || roundNumber == -1)
        {
            roundNumber = roundInfo.round;
            StopRound();
        }
        // maxHp and both mp values are refreshed from the record; curHp changes only through
        // PlayHurt.
        this.roundType = roundInfo.attackType;

        this.maxHp = roundInfo.mymaxhp;
        this.curMp = roundInfo.mymp;
        this.enemyActorAI.curMp = roundInfo.enemymp;
        // Bit 16 rounds apply hp changes directly, play the skill buff's end effect on this actor
        // if it has one, refresh buffs and advance, all without an animation.
        if ((roundType & 16) != 0)
        {
            if (roundInfo.myDamagehp != 0L || roundInfo.myCurehp != 0L)
            {
                PlayHurt(0, roundInfo.myDamagehp, roundInfo.myCurehp, 0);
                
            }
            this.RefreshHeroInfo();

            if (roundInfo.enemyDamagehp != 0L || roundInfo.enemyCurehp != 0L)
            {
                this.enemyActorAI.PlayHurt(roundType, roundInfo.enemyDamagehp, roundInfo.enemyCurehp, 0);
            }
            if (roundInfo.skillId > 0)//播放自身buff
            {
                int tempSkillId = roundInfo.skillId;


                SkillBuffTemplateVO skillBuffTemp = SkillBuffTemplateVODataCenter.GetTemplateVO(tempSkillId, true);
                if (skillBuffTemp != null)
                {
                    if(skillBuffTemp.showEndId!=0)
                    {
                        EffectController.PlayEffect(skillBuffTemp.showEndId, this, EffectPlayType.RELEASE);
                    }
                }
            }           
            this.enemyActorAI.RefreshHeroInfo();
            //没有攻击动画，直接播放Buff
            LevelManagerPVP.instance.CheckAddBuff(myRoundInfo);
            LevelManagerPVP.instance.NextRound();
        }
        else
        {
            // Stored amounts are consumed later by ShowAttackDamage or UpdateCastSkill.
            roundMyDamage = roundInfo.myDamagehp;
            roundMyCure = roundInfo.myCurehp;

            roundEnemyDamage = roundInfo.enemyDamagehp;
            roundEnemyCure = roundInfo.enemyCurehp;

            // A skill round casts only when its skill template exists; otherwise it falls through
            // to a normal attack.
            if ((roundType & 1) != 0)
            {
                //释放技能
                this.skillId = roundInfo.skillId;

                this.skillTemp = SkillTemplateVODataCenter.GetTemplateVO(skillId, true);
                if (this.skillTemp != null)
                {
                    this.ChangeState(ActorStatus.CastSkill);
                    this.RefreshHeroInfo();
                    return true;
                }
            }
            
            //攻击动画
            curAttackCount = roundInfo.attackCount;
            if (curAttackCount > 0)
            {
                //如果有多段攻击，则敌人血量平分
                roundEnemyDamage = roundEnemyDamage / curAttackCount;
                // Each swing gets an even share via integer division; for example, attackCount 3
                // and −900 damage give −300 per swing, and curAttackCount becomes 2 so two more
                // swings follow.
                roundEnemyCure = roundEnemyCure / curAttackCount;
                roundMyDamage = roundMyDamage / curAttackCount;
                roundMyCure = roundMyCure / curAttackCount;
                curAttackCount--;
            }
            this.ChangeState(ActorStatus.Attack);
            return true;
        }
        return false;
    }
    #endregion

    #region buff
    /// <summary>
    /// Releases buff effects and the boss effect, then detaches the enemy and clears the helper and
    /// second-team flags so the actor can be reused.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        ReleaseDictBuff();
        this.stackCount = 0;
        enemyActorAI = null;
        helpInBattle = false;
        isSecondTeam = false; 
    }

    // 玩家buff只需要创建,不用计算,计算数值由服务器提供
    public void AddBuff(int buffId)
    {
        if (dictBuff == null)
        {
            dictBuff = new Dictionary<int, EffectData>();
        }
        // A buff id already present is ignored, so repeated adds never stack effects.
        if (dictBuff.ContainsKey(buffId))
        {
            return;
        }
        
        SkillBuffTemplateVO temp = SkillBuffTemplateVODataCenter.GetTemplateVO(buffId, true);
        if (temp != null)
        {
            if (temp.showId != 0)
            {
                // The revive flag is set only for buffs that have a visible showId, and it is set
                // even if the effect then fails to play.
                if (temp.type == 50)
                {
                    //复活类
                    isReborn = true;
                }
                EffectData buff = EffectController.PlayEffect(temp.showId, this, EffectPlayType.RELEASE);
                // Second-team buffs are created hidden; ShowSecondTeamBuff reveals them later.
                if (isSecondTeam && buff != null)
                {
                    buff.gameObject.SetActive(false);
                }
                // Only buffs with a created effect are stored, so RemoveBuff has nothing to remove
                // for the others.
                if (buff != null)
                {
                    dictBuff.Add(buffId, buff);
                }
            }
        }
        
    }

    //每次开启都隐藏，需要时更新
    public void ShowSecondTeamBuff()
    {
        // Shows every stored buff effect, with no check on isSecondTeam.
        if (dictBuff == null) return;
        foreach (KeyValuePair<int, EffectData> kvp in dictBuff)
        {
            kvp.Value.gameObject.SetActive(true);
        }
    }

    public void RemoveBuff(int buffId)
    {
        if (dictBuff == null)
        {
            Debug.LogError("dictBuff is null in RemoveBuff.");
            return;
        }
        // An unknown buff id is ignored, while a null dictionary is logged as an error.
        if (dictBuff.ContainsKey(buffId))
        {
            dictBuff[buffId].Release();
            dictBuff.Remove(buffId);
            return;
        }
    }

    public void ReleaseDictBuff()
    {
        if (dictBuff != null)
        {
            foreach (KeyValuePair<int, EffectData> kvp in dictBuff)
            {
                kvp.Value.Release();
            }
            dictBuff.Clear();
            dictBuff = null;
        }    
        
        // The boss particle object is destroyed together with the buffs.
        if (worldBossEffect != null)
        {
            GameObject.Destroy(worldBossEffect.gameObject);
        }
    }
    #endregion

    #region StackBomb
    public void CheckRemoveStackBomb(int stack)
    {
        // Only stores the stack count reported by the caller; GetStackCount returns it.
        stackCount = stack;
    }
    public int GetStackCount()
    {
        return stackCount;
    }
    void StackBomb()
    {
    }

    #endregion
}
