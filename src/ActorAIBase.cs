/*
 * Base MonoBehaviour for a battle unit: it holds the unit's combat data, runs a per-frame state
 * machine, keeps attacker/target links between units, loads the model and artifact assets
 * asynchronously, and works out damage, healing and status timers. Update runs only after InitAtt
 * sets canUpdate, and then advances timers, the current state's Update handler, the skill AI,
 * buffs and turning, in that order. ChangeState runs the old state's Quit handler and then the new
 * state's Enter handler, which subclasses override. A normal hit flows from UpdateAttack through
 * PlayAttackEffect into the target's CalculateAttackDamage, then Hurt, which can switch the target
 * to Die. SetAttackTarget and RemoveAttackTarget are paired so that the target's attackerList and
 * tauntCount stay consistent with each attacker's attackTarget.
 */
using UnityEngine;
using System.Collections.Generic;

//Actor单位的控制类，集成了战斗流程中Actor的较为通用的功能数据
//除了敌人和英雄以外的特殊单位应集成这个类（如图腾和召唤兽）
public class ActorAIBase : MonoBehaviour
{
	//人物受击和死亡特效表现信息
	public const float HURT_FLASH_DURATION = 0.06f;
	
	//距离容错值，单位：格
	public const int DISTANCE_TOLERANT = 1;
	
	//超出追踪范围后还追踪的范围
	public const int ATTACK_MORE_RANGE = 1000;

	//超出追踪范围后还追踪的范围
	public const int ASSAULT_MORE_RANGE = 20;
	
	//迷惑状态下的行走范围，单位：格
	public const float CONFUSION_DISTANCE = 60f;
	
	//横飞的速度
	public const float FALLDOWN_SPEED = 500f;
	
	//战斗数据备份
	public ActorInfo actorInfoBackUp;
	
	//战斗数据
	public ActorInfo actorInfo;
	
	//是否这个阵营
	[HideInInspector]
	public bool isCampHero = false;
	//是否是NPC
	[HideInInspector]
	public bool isNpc = false;
	//是否是BOSS
	[HideInInspector]
	public bool isBoss = false;
	//是否是交互物体

	[HideInInspector]
	public bool isInteractive = false;
	
	//动画控制器
	[HideInInspector]
	public AnimationController actorAnim;
	
	/// <summary>
	/// Filled by InitActorRenders and cleared by Release; SetAlpha, SetGrey and SetColor skip this
	/// array while it is null, so they do nothing before a model has been instanced.
	/// </summary>
	private SkinnedMeshRenderer[] skinnedMeshRenders;
	private MeshRenderer[] meshRenders;
	
	//攻击冷却计时
	[HideInInspector]
	public float attackCdTimer = 0;
	
	//攻击动作关键帧时间
	[HideInInspector]
	public float attackKeyframeTime;
	
	//本次攻击是否已发出伤害
	[HideInInspector]
	public bool attackCasted;
	
	//表示普通攻击当前第几段，0默认从一段开始
	[HideInInspector]
	public int attackIndex;
	
	//是否正在放技能
	[HideInInspector]
	public bool isCastingSkill = false;
	
	/// <summary>
	/// Keyframe times for up to three normal-attack segments. PrepareNormalAttack moves to the next
	/// segment only when that segment's time is above zero, so a zero keyTime2 gives a one-hit
	/// cycle and a zero keyTime3 gives a two-hit cycle.
	/// </summary>
	protected float keyTime1;
	protected float keyTime2;
	protected float keyTime3;
	/// <summary>
	/// Effect ids paired with the three attack segments; a zero id plays no release or flight
	/// effect, and damage is then applied at once in PlayAttackEffect.
	/// </summary>
	protected int attackEffect1;
	protected int attackEffect2;
	protected int attackEffect3;
	protected int soundAttack;
	protected int targetMax;
	protected int buffId;
	
	//当前攻击的目标
	private ActorAIBase atkTarget;
	
	//攻击目标停留在这个目标身上的时间
	private float sameTargetTimer = 0;
	
	//连续攻击同一个目标的次数
	private int sameTargetAtkCounter = 0;
	
	//攻击目标的ID
	private int targetID;

	/// <summary>
	/// Setting the target to null resets the same-target timer, the consecutive-hit counter and the
	/// remembered laser target id. Assigning a non-null value resets none of them, but
	/// SetAttackTarget first clears through RemoveAttackTarget when the target changes, so the
	/// counters restart for each new target. This setter does not touch the target's attackerList
	/// or tauntCount.
	/// </summary>
	public ActorAIBase attackTarget {
		get { return atkTarget; }
		set {
			atkTarget = value;
			if (value == null) {
				sameTargetTimer = 0;
				sameTargetAtkCounter = 0;
				targetID = 0;
			}
		}
	}
	
	//嘲讽计数，嘲讽数值为8，吸引8个角色后，则不允许其他攻击者
	public int tauntCount = 0;
	//近战是否可被锁定
	public bool isMeleeCanLock = true;
	
	/// <summary>
	/// Units whose attackTarget is this one. SetAttackTarget adds each unit at most once and
	/// RemoveAttackTarget removes it, so code that removes entries while looping must walk this
	/// list backwards.
	/// </summary>
	public List<ActorAIBase> attackerList = new List<ActorAIBase>(); 
	
	//上一个攻击来源阵营的任意一个单位
	public ActorAIBase lastAttackFrom;

	/// <summary>
	/// The setter stores the kill count and then offers it to the OnKill passive check; when a
	/// passive fires, the count goes back to 0. For example, CheckPassiveTriggerAfterHurt raises it
	/// from 0 to 1, and if no OnKill passive plays it stays 1 and keeps growing with later kills.
	/// </summary>
	public int KilledByMe {
		get { return killedByMe; }
		set {
			killedByMe = value;
			//检查并播放事件为被击杀的被动技能
			if(skillAI!=null && skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnKill, killedByMe))
				killedByMe = 0;
		}
	}

	//特殊状态
	public ActorStatus curState;	//当前状态机状态
	/// <summary>
	/// Written by ChangeState before the Quit handler runs; EnterAttack reads it to decide whether
	/// the attack combo continues.
	/// </summary>
	public ActorStatus preState;	//进入这个状态之前的状态
	/// <summary>
	/// Reset to 0 on every ChangeState and advanced in UpdateTimer, so Enter handlers always see 0.
	/// </summary>
	public float stateTimer;		//状态机已经进入当前状态的时间
	/// <summary>
	/// Compared with stateTimer by the CastSkill, Lose, BeHurt, Attraction and Attack updates to
	/// decide when to leave the state.
	/// </summary>
	public float stateDuration;		//当前状态持续时间，计划时间，相应事件可能会提前结束该状态
	
	/// <summary>
	/// Set in InitAtt only when the unit is not being reborn, so a reborn unit keeps its first
	/// birth time.
	/// </summary>
	protected float birthTime;		//角色诞生时间，用于创建对象计算生存时间
	/// <summary>
	/// EnterConfusion overwrites this with the unit's current position and uses it as the centre of
	/// the random wander.
	/// </summary>
	public Vector3 guardPosition;	//守护位置，也是PVP双方结束时候的静止点，生成的时候应该初始化，部分生成时候未知的会在第一次使用时初始化
	public Vector3 nextStepPos;		//混乱的时候，下次行走的位置
	/// <summary>
	/// Read and then cleared by InitAtt; Clear also resets it.
	/// </summary>
	public bool isReborn;			//死亡移除以后是否重生
	public Vector3 attractPoint;	//吸引后的目的地
	public Vector3 repelPoint;		//排斥后的目的地
	/// <summary>
	/// Effect id of the current attack segment; PlayAttackEffect uses 0 to mean no effect, with
	/// damage dealt immediately.
	/// </summary>
	public int attackEffects;		//攻击特效ID
	/// <summary>
	/// When PlayAttackEffect gets a projectile here, direct damage is skipped and the projectile is
	/// handed the shooter and target; PrepareNormalAttack resets it to null for each new swing.
	/// </summary>
	public EffectData attackBullet;	//攻击子弹
	public SkillAIBase skillAI;		//技能AI
	public BuffManager buffManager = new BuffManager();
	
	/// <summary>
	/// IsResourceLoaded reports ready only when this equals the number of names in
	/// effectLoadedList.
	/// </summary>
	public int effectToLoad;		//需要下载的特效数量
	public List<string> effectLoadedList = new List<string>();	//已加载的特效
	
	public skinTemplateVO skinTemp;	//模型换装信息
	
	public bool isEffectInited;
	/// <summary>
	/// isInited and canUpdate are both set by InitAtt and cleared by Release; Update does nothing
	/// while canUpdate is false.
	/// </summary>
	public bool isInited;
	public bool canUpdate;
	/// <summary>
	/// Despite the names, these four hold remaining seconds: any value above 0 means the status is
	/// active. UpdateTimer counts them down only while positive, so the last frame can leave a
	/// small negative value, which still reads as inactive.
	/// </summary>
	public float isDizziness;
	public float isSilence;
	public float isInvisible;
	public float isTempted;
	
	/// <summary>
	/// The instanced model under this transform; LoadActorAsset reuses it instead of loading again
	/// when it is already present.
	/// </summary>
	protected GameObject resObject;	//生成的模型对象
	public float actorHeight;	//模型高度
	/// <summary>
	/// Sets the shadow's scale (doubled) and the radius IsOnPosition uses to test arrival.
	/// </summary>
	public float actorSize;		//模型大小，距离数值单位控制
	
	/// <summary>
	/// Entry removed from the target's dataList when RemoveAttackTarget runs.
	/// </summary>
	protected PositioningData posingData;	//使用的平面坐标，多人庇护一个targetActor的时候，需要平面坐标差
	
	public Vector3 damageTipOffset;
	
	protected GameObject shadow;	//影子对象
	/// <summary>
	/// World y level at which UpdateState places both the shadow and the skill CD marker;
	/// CreateShadow and CreateSkillCD each overwrite it.
	/// </summary>
	protected int shadowY;			//影子高度
	
	protected GameObject skillCD;	//英雄技能CD	
	protected Material skillCDSlider;//技能CD材质
	/// <summary>
	/// Captured when the skill CD marker is created and reapplied every frame in UpdateState, so
	/// the marker does not turn with the unit.
	/// </summary>
	protected Quaternion defaultRot;//祭坛指示起始角度，让他不要动；
	
	/// <summary>
	/// Cleared by ChangeState and by UpdateTurnActor once the target angle is reached.
	/// </summary>
	protected bool turnActor;			//是否让角色转动一下，一般在准备战斗的时候，回滚到面向镜头
	protected float turnActorAngle;		//让角色面向的角度
	
	public string resName;						//基础模型名称
	public string artifactResName;				//神器模型名称

	/// <summary>
	/// A value of 1 selects the recolored look in InitActorRenders.
	/// </summary>
	public int resChange;
	
	public PositioningDataList dataList = new PositioningDataList();	//寻路结果绘制的
		
	private string artifactName;				//显示在主角手上的神器名称
	private bool isLoadArtifact;				//是否需要加载神器
	private bool isLoadArtifactResSuccess;		//神器资源是否加载成功
	private bool isLoadModelResSuccess;			//模型资源是否加载成功
	/// <summary>
	/// Snapshot of the model name and artifact name taken when the artifact load is requested;
	/// CreateWeapon attaches the weapon only if both still match the current names, so a model that
	/// changed while loading gets no stale weapon.
	/// </summary>
	private KeyValuePair<string,string> artifactModelPair;//神器和模型的键值对，用来解决当模型下载慢的时候所需要佩戴的神器可能会改变的问题,只会在主角中出现
	protected float modelScale = 1f;
	/// <summary>
	/// -1 means no artifact information was set, and InstanceArtifact then does nothing.
	/// </summary>
	private int artifactGrade = -1;				//神器等级
	
	/// <summary>
	/// Used by CheckCanAttackType: 1 allows only melee targets, 2 only ranged targets, and 0 blocks
	/// targeting entirely; any other value allows both.
	/// </summary>
	public int targetType;	//0不吸引敌人, 1只会自己被吸引, 2只吸引周围敌人, 3两边都会被吸引

	public const int TargetNone = 0;
	public const int TargetMelee = 1;
	public const int TargetRange = 2;
	public const int TargetBoth = 3;
	
	public ActorType attackType;
	public bool isMelee;
	public AttackProperty attackProperty;

	/// <summary>
	/// Backing field of KilledByMe.
	/// </summary>
	private int killedByMe = 0;		//用于触发被动技能击杀的显示
	
	protected Transform transAttack;
	protected Transform transHurt;
	
	protected Transform transTou;
	protected Transform transShou;
	protected Transform transDu;
	protected Transform transJiao;
	protected Transform transWeapon;
	protected Transform transHalo;
	
	public AniType skillAnimType;
	
	public int dodgeLuck;
	public int parryLuck;
	public int critLuck;
	
	public WarReportActor report;

	/// <summary>
	/// Lets each Report method log a missing report only once for this unit.
	/// </summary>
	public bool reportIsNull = true;

	/// <summary>
	/// Registration id of a placeholder model; InstanceObject unregisters it when the real model
	/// arrives and sets it back to 0.
	/// </summary>
	private int temporaryId;//模型下载ID

	/// <summary>
	/// Shared scratch vector used by UpdateState when placing the shadow and the skill CD marker.
	/// </summary>
	private static Vector3 tempPos;
	/// <summary>
	/// Layer indices shared by every instance and looked up again in each instance's Awake.
	/// </summary>
	private static int invisibleLayer;
	private static int enemyLayer;
	private static int effectLayer;
	/// <summary>
	/// Layer the unit had before it was made invisible; SetInvisible restores it only for camp
	/// heroes.
	/// </summary>
	private int campLayer;
	
	/// <summary>
	/// Cached in Awake, so code that runs before Awake would see null here.
	/// </summary>
	public Transform myTransform;

	//初提化就需要执行的程序
	private void Awake() {
		invisibleLayer	= LayerMask.NameToLayer("Invisible");
		enemyLayer		= LayerMask.NameToLayer("Enemy");
		effectLayer		= LayerMask.NameToLayer("Effect");
		myTransform = transform;
	}
	
	//移除英雄，但会在对象池中将其保留
	public virtual void Release(bool destroyModel=false) {
		// Stops updates first, then Clear unlinks targets and buffs, renderer caches are dropped,
		// and effect references are released.
		isInited = canUpdate = isLoadModelResSuccess = false;
		Clear();

		meshRenders = null;
		skinnedMeshRenders = null;
		
		UnloadEffect();
		
		if(resObject != null) {
			// The model's reference count is released even when the object is kept; because
			// resObject is then set to null, the next LoadActorAsset call requests the model
			// again.
			AssetBundleLoader.RemoveAssetRefCount(resName, true);
			if(destroyModel)
				Destroy(resObject);
		}
		if(!string.IsNullOrEmpty(artifactResName)) {
			AssetBundleLoader.RemoveAssetRefCount(artifactResName, true);
			artifactResName = null;
		}
		
		resObject = null;
		resName = null;
			
		// The shadow survives a plain release and is only destroyed together with the model.
		if(destroyModel && shadow != null) {
			Destroy(shadow);
			shadow = null;
		}
	}
	
	public virtual void Clear() {
		//当战斗单位离开战斗后，移除其身上的所有战斗BUFF效果
		isReborn = isLoadModelResSuccess = false;
		ClearAttacker();
		
		buffManager.ClearBuff();
		// Layers are restored only while the invisibility timer is still positive; an invisibility
		// that has already run out is not undone here.
		if(isInvisible > 0f)
			this.SetInvisible(false);
		
		lastAttackFrom = null;
	}
	
	/// <summary>
	/// Only sets the timer; the render layers are changed separately by SetInvisible.
	/// </summary>
	public void BeInvisible(bool invisible, float dur = 10f) {
		isInvisible = invisible ? dur : 0f;
	}
	
	/// <summary>
	/// Walks every descendant transform, including this one. The current layer is saved only when
	/// the unit is not already on the invisible layer, so a repeated hide does not overwrite the
	/// saved layer with the invisible one.
	/// </summary>
	public void SetInvisible(bool invisible) {
		Transform[] transChildren = gameObject.GetComponentsInChildren<Transform>();
		if(invisible && gameObject.layer != invisibleLayer)
			campLayer = gameObject.layer;
		// On hide, children on the effect layer keep their layer. On show, only children still on
		// the invisible layer are changed: camp heroes get the saved layer and all others get the
		// enemy layer.
		for(int i=0; i<transChildren.Length; i++) {
			if(invisible) {
				//当设置为隐藏时，将当前阵营的层改为隐藏层
				if(transChildren[i].gameObject.layer != effectLayer)
					transChildren[i].gameObject.layer = invisibleLayer;
			} else {
				//当设置为解除隐藏时，将隐藏层改为当前阵营的层
				if(transChildren[i].gameObject.layer == invisibleLayer)
					transChildren[i].gameObject.layer = isCampHero ? campLayer : enemyLayer;
			}
		}
	}

	//当Actor初始化后调用
	protected virtual void InitData(int actorId=0) {
		// Reuses an AnimationController from the children, or adds one to this object when none is
		// found.
		if(actorAnim == null) {
			actorAnim = GetComponentInChildren<AnimationController>();
		}
		if(actorAnim == null) {
			actorAnim = gameObject.AddComponent<AnimationController>();
		}

		// ActorInfo objects are created only when absent, so a pooled unit keeps its existing data
		// objects.
		if(actorInfoBackUp == null)
			actorInfoBackUp = new ActorInfo();
		if(actorInfo == null)
			actorInfo = new ActorInfo();
		
		// Assigning through the property also resets the same-target timer and counter.
		attackTarget = null;
		attackerList.Clear();
		tauntCount = 0;
		
		// Zero cooldown lets the first attack start without waiting.
		attackCdTimer = 0;				//首次要求英雄必须攻击
		
		stateDuration = 0;
		stateTimer = 0;
		isMeleeCanLock = true;
		// Both states are set directly rather than through ChangeState, so no Quit or Enter
		// handler runs for this reset.
		this.preState = this.curState = ActorStatus.NULL;
	}
	
	//加载英雄类资源
	protected bool LoadActorAsset(int assetID) {
		// Returns true only when a model is already instanced and is simply re-enabled. Otherwise
		// it starts an asynchronous load and returns false, and InitAtt runs later from
		// InstanceActor. With an assetID of 0 or less nothing is loaded and InitAtt is not called.
		if(resObject != null) {
			//资源已经加载了，直接启用
			if (!resObject.activeSelf) {
				resObject.SetActive(true);
			}
			gameObject.SetActive(true);
			InitAtt();
			return true;
		} else {
			if(assetID > 0) {
				resName = InstanceMarkManager.GetAssetBundleNameByResourseId(assetID);
				resChange = InstanceMarkManager.GetModelChangeByResourseId(assetID);
				// Must come after resName is set, because InstanceArtifact stores resName in
				// artifactModelPair.
				if(isLoadArtifact)
					InstanceArtifact();
				// An id with no bundle name initializes the unit at once with no model.
				if(string.IsNullOrEmpty(resName)) {
					//没有找到模型资源，结束
					InitAtt();
				} else {
					InitEffect();
					AssetBundleLoader.GetInstance().LoadAsset(resName, InstanceActor, TemporaryAssetType.Model);
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Hides the model and shadow without releasing them, so LoadActorAsset can later re-enable the
	/// same objects.
	/// </summary>
	protected void HideActorObject() {
		if(resObject != null)
			resObject.SetActive(false);
		if(shadow != null)
			shadow.SetActive(false);
	}
	
	/// <summary>
	/// Load callback. A null name means the load failed, and the unit is initialized without a
	/// model. In every branch InitAtt still runs, so canUpdate is set even when no real model is
	/// attached.
	/// </summary>
	protected void InstanceActor(string assetName) {
		resName = assetName;
		if(assetName == null) {
			InitAtt();
		} else if(InstanceObject(assetName)) {
			// With a new model, any previous projectile, target link and cached effect points
			// belong to the old hierarchy and are cleared before renderers and points are rebuilt.
			if(attackBullet != null)
				attackBullet.Stop();
			RemoveAttackTarget();
			ClearPoint();
			// Each successful instancing adds the resource name to the front of the object name
			// again.
			name = resName + "_" + name;
			InitActorRenders();
			InitAtt();
			// The weapon needs both the artifact and the model; whichever callback finishes second
			// finds both flags set and calls CreateWeapon.
			if(isLoadArtifactResSuccess && isLoadModelResSuccess) {
				CreateWeapon();
			}
		} else {
			InitAtt();
		}
	}
	
	public void SetName(int id, int index) {
		if(resObject == null) {
			// Without a model the name is id_index; with one it is resName_id_index, which
			// replaces any prefix InstanceActor added.
			name = id.ToString() + "_" + index.ToString();
		} else {
			name = resName + "_" + id.ToString() + "_" + index.ToString();
		}
	}
		
	//此处先分配概率，当该模型释放技能，出现攻击光效的时候，立刻创建文本文件中配置的光效
	//因为在此处创建光效的话，要运行该程序的模型全部都需要加载光效，而创建并未全部实现
	protected virtual void InitEffect() {
		// Marks effects as initialized so that UnloadEffect later releases them and
		// IsResourceLoaded can report ready.
		isEffectInited = true;
	}
	
	/// <summary>
	/// Releases one reference for each name in effectLoadedList, so a name recorded twice is
	/// released twice.
	/// </summary>
	protected void UnloadEffect() {
		if(isEffectInited) {
			for(int i = 0; i < effectLoadedList.Count; i++)
				AssetBundleLoader.RemoveAssetRefCount(effectLoadedList[i], true);
			effectToLoad = 0;
			effectLoadedList.Clear();
			isEffectInited = false;
		}
	}
	
	/// <summary>
	/// Empty names are ignored; duplicate names are added again and count towards effectToLoad
	/// twice.
	/// </summary>
	public void EffectLoaded(string assetName) {
		if(string.IsNullOrEmpty(assetName))
			return;
		effectLoadedList.Add(assetName);
	}
	
	/// <summary>
	/// Needs initialized effects, an instanced model and matching counts; for example, with
	/// effectToLoad 3 and two names loaded it returns false.
	/// </summary>
	public bool IsResourceLoaded() {
		if(!isEffectInited) return false;
		if(resObject == null) return false;
		return effectToLoad == effectLoadedList.Count;
	}

	/// <summary>
	/// Instantiates the cached asset at this transform, parents it here and applies modelScale.
	/// </summary>
	bool InstanceObject(string assetName) {
		if(AssetBundleLoader.assets.ContainsKey(assetName)) {
			UnityEngine.Object asset = AssetBundleLoader.assets[assetName];
			resObject = Instantiate(asset, myTransform.position, myTransform.rotation) as GameObject;
			resObject.transform.parent = myTransform;
			resObject.transform.localScale = new Vector3(modelScale, modelScale, modelScale);
			// A placeholder asset is registered as temporary and reported as failure, so
			// isLoadModelResSuccess stays false and no weapon is attached; resObject still points
			// at the placeholder.
			if(assetName.StartsWith("temporaryAsset")) {
				temporaryId = AssetBundleLoader.GetInstance().RegistTemporaryAsset(resObject);
				return false;
			}
			// The real model unregisters the previously stored placeholder id and marks the model
			// as loaded, which CreateWeapon waits for.
			AssetBundleLoader.GetInstance().UnRegistTemporaryAsset(temporaryId);
			temporaryId = 0;
			isLoadModelResSuccess = true;
			return true;
		}
		// When the asset is not in the loader cache, nothing is instanced and only an error is
		// logged.
		Debug.LogError(gameObject.name + " assets not ContainsKey " + assetName);
		return false;
	}

	/// <summary>
	/// Caches skinned renderers only; alpha is reset to 1, and a resChange of 1 gets the grey value
	/// 2 and the fixed tint.
	/// </summary>
	protected void InitActorRenders() {
		skinnedMeshRenders = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
		SetAlpha(1);
		if(resChange == 1) {
			SetGrey(2f);
			SetColor(COLOR_CHANGE_1);
			// GetPoint falls back to the hand point or this transform, so transWeapon is non-null
			// here; only the first particle system under it is hidden.
			GetPoint(EffectPoint.Weapon);
			ParticleSystem particle = transWeapon.GetComponentInChildren<ParticleSystem>();
			if(particle != null)
				particle.gameObject.SetActive(false);
		} else {
			SetGrey(0f);
		}
	}

	/// <summary>
	/// Tint applied to models whose resChange is 1.
	/// </summary>
	private static Color COLOR_CHANGE_1 = new Color(0.05f, 0.05f, 0.5f);
	
	//战斗单位身上设置通用的mat属性
	public void SetAlpha(float a) {
		// Reading render.material gives each renderer its own material instance, so these calls
		// change only this unit; renderers that have been destroyed are skipped here.
		if(skinnedMeshRenders != null) {
			foreach(SkinnedMeshRenderer render in skinnedMeshRenders) {
				if(render == null)
					continue;
				render.material.SetFloat("_Alpha", a);
			}
		}
		if(meshRenders != null) {
			foreach(MeshRenderer render in meshRenders) {
				if(render == null)
					continue;
				render.material.SetFloat("_Alpha", a);
			}
		}
	}
	
	/// <summary>
	/// Writes the same shader value to every cached renderer; InitActorRenders passes 2 for the
	/// recolored look and 0 otherwise.
	/// </summary>
	public void SetGrey(float grey) {
		if(skinnedMeshRenders != null) {
			foreach(SkinnedMeshRenderer render in skinnedMeshRenders) {
				render.material.SetFloat("_IsGray", grey);
			}
		}
		if(meshRenders != null) {
			foreach(MeshRenderer render in meshRenders) {
				render.material.SetFloat("_IsGray", grey);
			}
		}
	}
	
	//设置整个模型的颜色
	public void SetColor(Color c) {
		// Writes the tint to every cached renderer's material instance.
		if(skinnedMeshRenders != null) {
			foreach(SkinnedMeshRenderer render in skinnedMeshRenders) {
				render.material.SetColor("_TintColor", c);
			}
		}
		if(meshRenders != null) {
			foreach(MeshRenderer render in meshRenders) {
				render.material.SetColor("_TintColor", c);
			}
		}
	}
	
	/// <summary>
	/// Resolves the artifact bundle name from its resource id; tempIsLoad tells the next
	/// LoadActorAsset to request it.
	/// </summary>
	protected void SetArtifactInfo(int tempId, int tempGrade, bool tempIsLoad=false)
	{
		artifactName = InstanceMarkManager.GetAssetBundleNameByResourseId(tempId);
		artifactGrade = tempGrade;
		isLoadArtifact   = tempIsLoad;
	}

	/// <summary>
	/// Runs only for camp heroes with a grade other than -1. Grade 0 records the name pair but
	/// starts no load, so the artifact flag never becomes true this way. isLoadArtifact is cleared
	/// so later LoadActorAsset calls do not request the artifact again.
	/// </summary>
	private void InstanceArtifact()
	{
		if(!isCampHero)
			return;
		if(artifactGrade == -1)
			return;
		artifactModelPair = new KeyValuePair<string, string>(resName, artifactName);
		if(artifactGrade > 0)
			AssetBundleLoader.GetInstance().LoadAsset(artifactName, this.OnArtifactLoaded, TemporaryAssetType.Null);
		isLoadArtifact = false;
	}

	/// <summary>
	/// Reaches CreateWeapon only if the model has already loaded; otherwise InstanceActor calls it
	/// once the model arrives.
	/// </summary>
	private void OnArtifactLoaded(string asset) {
		if(AssetBundleLoader.assets.ContainsKey(asset)) {
			isLoadArtifactResSuccess = true;
			if(isLoadArtifactResSuccess && isLoadModelResSuccess) {
				CreateWeapon();
			}
		}
	}
	
	/// <summary>
	/// Both flags are cleared first, so each pair of loads creates the weapon once.
	/// </summary>
	private void CreateWeapon()
	{
		isLoadArtifactResSuccess = false;
		isLoadModelResSuccess = false;
		
		if(resObject == null)
			return;
		
		// All graded child objects are hidden, and those marked grade 0 are shown again only when
		// the artifact grade itself is 0.
		ArtifactGrade[] artifactGradeObjects = resObject.GetComponentsInChildren<ArtifactGrade>();
		foreach(ArtifactGrade obj in artifactGradeObjects)
		{
			obj.gameObject.SetActive(false);
			if(artifactGrade == 0 && obj.artifactGrade == 0)
			{
				obj.gameObject.SetActive(true);
			}
		}

		// The weapon is attached only if the artifact is cached and the stored pair still matches;
		// for example, if the model changed from A to B while the artifact loaded, the key A
		// differs from resName B and nothing is attached.
		if(AssetBundleLoader.assets.ContainsKey(artifactName) && artifactModelPair.Key == resName && artifactModelPair.Value == artifactName)
		{
			// Recording the name makes Release drop the artifact's reference count.
			artifactResName = artifactName;
			Object asset = AssetBundleLoader.assets[artifactName];
			CreateWeaponObj(asset);
		}
	}

	/// <summary>
	/// With no WeaponPoint under the model, nothing is created. The new object is parented to the
	/// point with its local transform reset.
	/// </summary>
	private void CreateWeaponObj(Object assetObj)
	{
		WeaponPoint weaponPoint = (WeaponPoint)resObject.GetComponentInChildren(typeof(WeaponPoint));
		if(weaponPoint == null)
			return;
		GameObject weaponObj = Instantiate(assetObj, myTransform.position, myTransform.rotation) as GameObject;
		weaponObj.transform.parent = weaponPoint.transform;
		weaponObj.transform.localScale = Vector3.one;
		weaponObj.transform.localPosition = Vector3.zero;
		weaponObj.transform.localRotation = Quaternion.identity;
		
		// After attaching, graded objects marked 1 or marked with the current grade are shown; for
		// example, with grade 3 both the grade-1 and grade-3 objects are visible.
		ArtifactGrade[] renders = resObject.GetComponentsInChildren<ArtifactGrade>();
		foreach(ArtifactGrade render in renders)
			render.gameObject.SetActive(render.artifactGrade == 1 || render.artifactGrade == artifactGrade);
	}

	/// <summary>
	/// A null argument leaves the previous artifact settings untouched.
	/// </summary>
	protected void SetArtifactLoadInfo(ArtifactDataInfo artifactInfo) {
		if(artifactInfo != null) {
			int artifactId = ArtifactDataCenter.GetShowOnHeroModelID(artifactInfo.artifactBagInfo.artifactGrade, artifactInfo.artifactTempVO);
			SetArtifactInfo(artifactId, ArtifactDataCenter.GetArtifactGradeInMode(artifactInfo.artifactBagInfo.artifactGrade, artifactInfo), true);
		}
	}
	
	//创建影子
	public void CreateShadow(int horizonY=0) {
		// Reuses an existing shadow. Otherwise it loads the shadow prefab from Resources and
		// places it at the foot point with a size of twice actorSize; if the prefab is missing,
		// nothing is created.
		if(shadow != null) {
			shadow.SetActive(true);
		} else {
			GameObject res = Resources.Load("SmallShadow") as GameObject;
			if(null != res) {
				// Also caches transJiao, which UpdateState needs before it can move the shadow.
				GetPoint(EffectPoint.Jiao);
				GameObject obj = UnityEngine.Object.Instantiate(res) as GameObject;
				obj.transform.parent = myTransform;
				obj.transform.localScale = Vector3.one * actorSize * 2;
				obj.transform.position = transJiao.position;
				shadow = obj;
				shadow.layer = gameObject.layer;
				shadowY = horizonY;
			}
		}
	}

	//创建技能CD提示	
	public void CreateSkillCD(int horizonY=0) {
		// Same pattern as CreateShadow with a fixed scale of 400; it also caches the marker's
		// material and its starting rotation.
		if(skillCD != null) {
			skillCD.SetActive(true);
		} else {
			GameObject res = Resources.Load("SkillCD") as GameObject;
			if(null != res) {
				GetPoint(EffectPoint.Jiao);
				GameObject obj = UnityEngine.Object.Instantiate(res) as GameObject;
				obj.transform.parent = myTransform;
				obj.transform.localScale = Vector3.one * 400f;
				obj.transform.position = transJiao.position;
				skillCD = obj;
				skillCD.layer = gameObject.layer;
				// Shares shadowY with the shadow, so the two calls overwrite each other's height.
				shadowY = horizonY;
				MeshRenderer meshR = skillCD.GetComponent<MeshRenderer>();
				if(meshR!=null)
					this.skillCDSlider=meshR.material;
				defaultRot = obj.transform.rotation;
			}
		}
	}

	//初始化战斗属性
	protected virtual void InitAtt() {
		// Places the damage number above the model height and sets the unit fully opaque.
		if(!isReborn) birthTime = Time.time;
		damageTipOffset.x = 0;
		damageTipOffset.y = actorHeight;
		damageTipOffset.z = 0;
		SetAlpha(1);
		// While a full-screen skill effect is running, animation is paused and canUpdate stays
		// false, so Update skips this unit until something sets canUpdate again.
		if(LevelManagerBattle.inCastSkillScreenEffect) {
			actorAnim.PauseAnimation();
			canUpdate = false;
		} else {
			canUpdate = true;
		}
		isInited = true;
		isReborn = false;
	}

	//进行战斗前的准备工作，比如释放buff等
	public virtual void StartBorn() {
	}
	
	//英雄实际冲杀上来进行战斗的话，会调用这个函数
	public virtual void StartBattle() {
	}
	
	/// <summary>
	/// Drops the cached point transforms so that GetPoint searches the new model hierarchy;
	/// transAttack and transHurt are not part of this reset.
	/// </summary>
	private void ClearPoint() {
		transTou = null;
		transShou = null;
		transDu = null;
		transJiao = null;
		transWeapon = null;
		transHalo = null;
	}

	/// <summary>
	/// Each point is looked up once in the children and cached. When the marker component is
	/// missing, Weapon falls back to the hand point, Halo to the foot point, and every other point
	/// to this transform; JiaoG shares the foot point. A cached fallback is kept until ClearPoint,
	/// even if a marker appears later.
	/// </summary>
	public Transform GetPoint(EffectPoint pointType) {
		switch(pointType) {
		case EffectPoint.Tou:
			if (transTou == null) {
				PointTou pt = GetComponentInChildren<PointTou>();
				if (pt != null) {
					transTou = pt.transform;
				} else {
					transTou = myTransform;
				}
			}
			return transTou;
		case EffectPoint.Shou:
			if (transShou == null) {
				PointShou ps = GetComponentInChildren<PointShou>();
				if (ps != null) {
					transShou = ps.transform;
				} else {
					transShou = myTransform;
				}
			}
			return transShou;
		case EffectPoint.Du:
			if (transDu == null) {
				PointDu pd = GetComponentInChildren<PointDu>();
				if (pd != null) {
					transDu = pd.transform;
				} else {
					transDu = myTransform;
				}
			}
			return transDu;
		case EffectPoint.Jiao:
		case EffectPoint.JiaoG:
			if (transJiao == null) {
				PointJiao pj = GetComponentInChildren<PointJiao>();
				if (pj != null) {
					transJiao = pj.transform;
				} else {
					transJiao = myTransform;
				}
			}
			return transJiao;
		case EffectPoint.Weapon:
			if (transWeapon == null) {
				WeaponPoint pw = GetComponentInChildren<WeaponPoint>();
				if (pw != null) {
					transWeapon = pw.transform;
				} else {
					transWeapon = GetPoint(EffectPoint.Shou);
				}
			}
			return transWeapon;
		case EffectPoint.Halo:
			if (transHalo == null) {
				PointHalo ph = GetComponentInChildren<PointHalo>();
				if (ph != null) {
					transHalo = ph.transform;
				} else {
					transHalo = GetPoint(EffectPoint.Jiao);
				}
			}
			return transHalo;
		default:
			return myTransform;
		}
	}
	
	/// <summary>
	/// Uses the belly marker, falling back to this transform, and caches the result.
	/// </summary>
	public Transform GetPointHurt() {
		if (transHurt == null) {
			PointDu pd = GetComponentInChildren<PointDu>();
			if (pd != null) {
				transHurt = pd.transform;
			} else {
				transHurt = myTransform;
			}
		}
		return transHurt;
	}
	
	/// <summary>
	/// Does not search the hierarchy; it takes whichever of the weapon or hand point is already
	/// cached and then keeps that choice. If neither is cached on the first call, this transform is
	/// cached for good.
	/// </summary>
	public Transform GetPointAttack() {
		if (transAttack == null) {
			if (transWeapon != null) {
				transAttack = transWeapon;
			} else if (transShou != null) {
				transAttack = transShou;
			} else {
				transAttack = myTransform;
			}
		}
		return transAttack;
	}

	//显示战斗数据
	private void OnDrawGizmos() {
		//整理下一条路径点 (编辑器线)
		if(dataList.dataList.Count > 0) {
			// Draws the path points only when the list has entries, then the collider, warning and
			// attack radii; every radius is truncated to a whole number.
			PathfindingCenter.DrawPosingList(dataList, myTransform.position);
		}
		
		MUtils.DrawRound(myTransform.position, (int)actorInfo.colliderRadius);
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireSphere(myTransform.position, (int)actorInfo.warning);
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere (myTransform.position, (int)actorInfo.range);
		Gizmos.color = Color.green;
		Gizmos.DrawWireSphere(myTransform.position, (int)actorInfo.colliderRadius);
	}
	
	//滚动
	protected virtual void Update() {
		// Timers run before the state handler, so stateTimer already includes this frame when the
		// state checks it. Buffs, turning and the AttackTime passive follow.
		if (canUpdate) {
			UpdateTimer();
			UpdateState();
			UpdateSkill();
			if(buffManager != null)
				buffManager.UpdateBuffEffect();

			UpdateTurnActor();
			
			// UpdateSkill allows skillAI to be null.
			if(skillAI != null)
				skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.AttackTime, (int)sameTargetTimer);
		}
	}
	
	
	//统一更新技能效果，仅限于和技能播放相关：播放特效、附加效果
	protected void UpdateSkill() {
		// The skill AI is fetched lazily from this GameObject. isCastingSkill mirrors the skill
		// AI's update result and is false when there is no skill AI.
		if(skillAI == null) {
			skillAI = gameObject.GetComponent<SkillAIBase>();
		}
		if(skillAI != null) {
			skillAI.CheckPlayFlySound();
			isCastingSkill = skillAI.UpdateSkill();
			
			// The low-HP passive check runs only while this unit is available.
			if(IsAvaliable())
				skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnSomeOneHpNotEnough, 0);
		} else {
			isCastingSkill = false;
		}
	}
	
	//更新时间相关的计时
	protected virtual void UpdateTimer() {
		// The attack cooldown is clamped at 0.
		stateTimer += Time.deltaTime;
		attackCdTimer -= Time.deltaTime;
		if(attackCdTimer < 0)
			attackCdTimer = 0;
			
		if(isSilence > 0f)
			isSilence -= Time.deltaTime;
		if(isDizziness > 0f)
			isDizziness -= Time.deltaTime;
		if(isInvisible > 0f)
			isInvisible -= Time.deltaTime;
		if(isTempted > 0f)
			isTempted -= Time.deltaTime;
		
		// Time on a target grows only while one is set; it returns to 0 when the target is cleared
		// through the property.
		if(attackTarget != null)
			sameTargetTimer += Time.deltaTime;
	}

	//使角色面向某个角度
	public void FaceToAngle(float angle) {
		// Turning happens gradually in UpdateTurnActor; any ChangeState cancels it.
		turnActor = true;
		turnActorAngle = angle;
	}
	
	//使回到Idle状态的角色转过来面向摄像机
	public bool FaceToCamera() {
		// Only units in Idle turn, to -180 degrees about the up axis; the return value tells the
		// caller whether a turn was started.
		if(curState == ActorStatus.Idle) {
			turnActor = true;
			turnActorAngle = -180;
			return true;
		}
		return false;
	}
	
	//使角色面向某个角度
	public void UpdateTurnActor() {
		// Each frame LookTo rotates by a limited step; the flag is cleared once the unit is within
		// 1 degree of the angle.
		if(turnActor && LookTo(turnActorAngle)) {
			turnActor = false;
		}
	}

	//是否正在放技能
	public bool IsInCastSkillState() {
		// Checks only the state, not the skill AI's own casting flag.
		return curState == ActorStatus.CastSkill;
	}
	
	//状态机状态更新器
	protected void UpdateState() {
		// Dispatches to the Update handler for curState; the NULL state set by InitData has no
		// handler.
		switch(curState) {
		case ActorStatus.Born: UpdateBorn(); break;
		case ActorStatus.Idle: UpdateIdle(); break;
		case ActorStatus.Portal: UpdatePortal(); break;
		case ActorStatus.Move: UpdateMove(); break;
		case ActorStatus.MovePos: UpdateMovePos(); break;
		case ActorStatus.Assault: UpdateAssault(); break;
		case ActorStatus.AssaultBack: UpdateAssaultBack(); break;
		case ActorStatus.Attack: UpdateAttack(); break;
		case ActorStatus.AttackIdle: UpdateAttackIdle(); break;
		case ActorStatus.Die: UpdateDie(); break;
		case ActorStatus.Grave: UpdateGrave(); break;
		case ActorStatus.Disappear: UpdateDisappear(); break;
		case ActorStatus.Reborn: UpdateReborn(); break;
		case ActorStatus.CastSkill: UpdateCastSkill(); break;
		case ActorStatus.Dizziness: UpdateDizziness(); break;
		case ActorStatus.Win: UpdateWin(); break;
		case ActorStatus.WinIdle: UpdateWinIdle(); break;
		case ActorStatus.Lose: UpdateLose(); break;
		case ActorStatus.LoseIdle: UpdateLoseIdle(); break;
		case ActorStatus.ReachEnd: UpdateReachEnd(); break;
		case ActorStatus.BeHurt: UpdateBeHurt(); break;
		case ActorStatus.Confusion: UpdateConfusion(); break;
		case ActorStatus.Hang: UpdateHang(); break;
		case ActorStatus.Attraction: UpdateAttraction(); break;
		case ActorStatus.Repel: UpdateRepel(); break;
		case ActorStatus.TriggerReady: UpdateTriggerReady(); break;
		case ActorStatus.TriggerCast: UpdateTriggerCast(); break;
		case ActorStatus.TriggerCD: UpdateTriggerCD(); break;
		}
		// The shadow and the CD marker follow the foot point at the shadowY height. This needs
		// transJiao to be cached, so after ClearPoint they stay still until something calls
		// GetPoint for the foot point again.
		if(shadow != null && transJiao != null) {
			tempPos = transJiao.position;
			tempPos.y = shadowY;
			shadow.transform.position = tempPos;
		}
		if(skillCD != null && transJiao!= null) {
			tempPos = transJiao.position;
			tempPos.y = shadowY;
			skillCD.transform.position = tempPos; 
			skillCD.transform.rotation=defaultRot;
		}
	}

	/// <summary>
	/// A request to go from CastSkill to Attack is ignored, so a skill cannot be cut off by a
	/// normal attack.
	/// </summary>
	public void ChangeState(ActorStatus newState) {
		if(curState == ActorStatus.CastSkill && newState == ActorStatus.Attack)
			return;
		// Leaving Attack for a skill restarts the attack cooldown.
		if(curState == ActorStatus.Attack && newState == ActorStatus.CastSkill)
			attackCdTimer = actorInfo.attackCd;
		
		TDDebug.LogAI(name + " [" + curState + "] -> [" + newState + "]", DebugLevel.Detail);
		
		// Order: record the states, run the old Quit handler, reset turning and the timer, then
		// run the new Enter handler. Enter therefore sees stateTimer at 0 and preState set, and a
		// change to the same state still runs both Quit and Enter.
		preState = curState;
		curState = newState;
		
		switch(preState) {
		case ActorStatus.Born: QuitBorn(); break;
		case ActorStatus.Idle: QuitIdle(); break;
		case ActorStatus.Portal: QuitPortal(); break;
		case ActorStatus.Move: QuitMove(); break;
		case ActorStatus.MovePos: QuitMovePos(); break;
		case ActorStatus.Assault: QuitAssault(); break;
		case ActorStatus.AssaultBack: QuitAssaultBack(); break;
		case ActorStatus.Attack: QuitAttack(); break;
		case ActorStatus.AttackIdle: QuitAttackIdle(); break;
		case ActorStatus.Die: QuitDie(); break;
		case ActorStatus.Grave: QuitGrave(); break;
		case ActorStatus.Disappear: QuitDisappear(); break;
		case ActorStatus.Reborn: QuitReborn(); break;
		case ActorStatus.CastSkill: QuitCastSkill(); break;
		case ActorStatus.Dizziness: QuitDizziness(); break;
		case ActorStatus.Win: QuitWin(); break;
		case ActorStatus.WinIdle: QuitWinIdle(); break;
		case ActorStatus.Lose: QuitLose(); break;
		case ActorStatus.LoseIdle: QuitLoseIdle(); break;
		case ActorStatus.ReachEnd: QuitReachEnd(); break;
		case ActorStatus.BeHurt: QuitBeHurt(); break;
		case ActorStatus.Confusion: QuitConfusion(); break;
		case ActorStatus.Hang: QuitHang(); break;
		case ActorStatus.Attraction: QuitAttraction(); break;
		case ActorStatus.Repel: QuitRepel(); break;
		case ActorStatus.TriggerReady: QuitTriggerReady(); break;
		case ActorStatus.TriggerCast: QuitTriggerCast(); break;
		case ActorStatus.TriggerCD: QuitTriggerCD(); break;
		}
		
		// Any pending turn is cancelled by a state change.
		turnActor = false;
		stateTimer = 0;
		
		switch(newState) {
		case ActorStatus.Born: EnterBorn(); break;
		case ActorStatus.Idle: EnterIdle(); break;
		case ActorStatus.Portal: EnterPortal(); break;
		case ActorStatus.Move: EnterMove(); break;
		case ActorStatus.MovePos: EnterMovePos(); break;
		case ActorStatus.Assault: EnterAssault(); break;
		case ActorStatus.AssaultBack: EnterAssaultBack(); break;
		case ActorStatus.Attack: EnterAttack(); break;
		case ActorStatus.AttackIdle: EnterAttackIdle(); break;
		case ActorStatus.Die: EnterDie(); break;
		case ActorStatus.Grave: EnterGrave(); break;
		case ActorStatus.Disappear: EnterDisappear(); break;
		case ActorStatus.Reborn: EnterReborn(); break;
		case ActorStatus.CastSkill: EnterCastSkill(); break;
		case ActorStatus.Dizziness: EnterDizziness(); break;
		case ActorStatus.Win: EnterWin(); break;
		case ActorStatus.WinIdle: EnterWinIdle(); break;
		case ActorStatus.Lose: EnterLose(); break;
		case ActorStatus.LoseIdle: EnterLoseIdle(); break;
		case ActorStatus.ReachEnd: EnterReachEnd(); break;
		case ActorStatus.BeHurt: EnterBeHurt(); break;
		case ActorStatus.Confusion: EnterConfusion(); break;
		case ActorStatus.Hang: EnterHang(); break;
		case ActorStatus.Attraction: EnterAttraction(); break;
		case ActorStatus.Repel: EnterRepel(); break;
		case ActorStatus.TriggerReady: EnterTriggerReady(); break;
		case ActorStatus.TriggerCast: EnterTriggerCast(); break;
		case ActorStatus.TriggerCD: EnterTriggerCD(); break;
		}
	}
	
	#region TriggerReady
	protected virtual void EnterTriggerReady() {
	}
	
	protected virtual void UpdateTriggerReady() {
	}
	
	protected virtual void QuitTriggerReady() {
	}
	#endregion
	
	
	#region TriggerCast
	protected virtual void EnterTriggerCast() {
	}
	
	protected virtual void UpdateTriggerCast() {
	}
	
	protected virtual void QuitTriggerCast() {
	}
	#endregion

	#region TriggerCD
	protected virtual void EnterTriggerCD() {
	}
	
	protected virtual void UpdateTriggerCD() {
	}
	
	protected virtual void QuitTriggerCD() {
	}
	#endregion
	
	#region Born
	protected virtual void EnterBorn() {
	}
	
	protected virtual void UpdateBorn() {
	}
	
	protected virtual void QuitBorn() {
	}
	#endregion
	
	#region Idle
	protected virtual void EnterIdle() {
		// Idle plays the battle idle animation; it has no exit condition of its own.
		actorAnim.PlayAni(AniType.ZhanDouDaiJi01, 1f);
	}
	
	protected virtual void UpdateIdle() {
	}
	
	protected virtual void QuitIdle() {
	}
	#endregion
	
	#region Move
	protected virtual void EnterMove() {
	}
	
	protected virtual void UpdateMove() {
	}
	
	protected virtual void QuitMove() {
	}
	#endregion
		
	#region Portal
	protected virtual void EnterPortal() {
	}
	
	protected virtual void UpdatePortal() {
	}
	
	protected virtual void QuitPortal() {
	}
	#endregion

	#region MovePos
	protected virtual void EnterMovePos() {
	}
	
	protected virtual void UpdateMovePos() {
	}
	
	protected virtual void QuitMovePos() {
	}
	#endregion

	#region Assault
	protected virtual void EnterAssault() {
	}
	
	protected virtual void UpdateAssault() {
	}
	
	protected virtual void QuitAssault() {
	}
	#endregion

	#region AssaultBack
	protected virtual void EnterAssaultBack() {
	}
	
	protected virtual void UpdateAssaultBack() {
	}
	
	protected virtual void QuitAssaultBack() {
	}
	#endregion

	#region AttackIdle
	protected virtual void EnterAttackIdle() {
		// Cross-fades into battle idle, so the blend follows the previous animation rather than
		// cutting.
		actorAnim.CrossFadeAni(AniType.ZhanDouDaiJi01, 1f);
	}
	
	protected virtual void UpdateAttackIdle() {
		// While the cooldown runs, the unit keeps facing its target; once it ends, NextAttack
		// decides what follows, and this class leaves that empty.
		if (IsAttackInCD()) {
			if (attackTarget != null) {
				LookTo(attackTarget.myTransform.position);
			}
		} else {
			NextAttack();
		}
	}
	
	protected virtual void QuitAttackIdle() {
	}
	#endregion
	
	#region Die
	protected virtual void EnterDie() {
	}
	
	protected virtual void UpdateDie() {
	}
	
	protected virtual void QuitDie() {
	}
	#endregion
	
	#region Grave
	protected virtual void EnterGrave() {
	}
	
	protected virtual void UpdateGrave() {
	}
	
	protected virtual void QuitGrave() {
	}
	#endregion
	
	#region Disappear
	protected virtual void EnterDisappear() {
		// Hides the shadow; IsAlive and IsAvaliable already treat Disappear as not alive.
		stateDuration = 1f;
		if(shadow != null)
		    shadow.SetActive(false);
	}
	
	protected virtual void UpdateDisappear() {
	}
	
	protected virtual void QuitDisappear() {
	}
	#endregion

	#region Reborn
	protected virtual void EnterReborn() {
	}
	
	protected virtual void UpdateReborn() {
	}
	
	protected virtual void QuitReborn() {
	}
	#endregion
	
	#region CastSkill
	protected virtual void EnterCastSkill() {
		// The state lasts as long as the skill animation returned by PlayAni.
		stateDuration = actorAnim.PlayAni(skillAnimType, 1);
	}
	
	protected virtual void UpdateCastSkill() {
		// After the animation the unit goes to AttackIdle if it still has HP, otherwise to Die.
		if (stateTimer > stateDuration) {
			if (IsAlive(SkillTriggerConditions.Always)) {
				ChangeState(ActorStatus.AttackIdle);
			} else {
				ChangeState(ActorStatus.Die);
			}
		}
	}
	
	protected virtual void QuitCastSkill() {
	}
	#endregion
	
	#region Dizziness
	protected virtual void EnterDizziness() {
		// The animation length is stored, but the exit is driven by the stun timer in
		// UpdateDizziness.
		stateDuration = actorAnim.PlayAni(AniType.DaiJi01, 1);
	}
	
	protected virtual void UpdateDizziness() {
		// Leaves as soon as the stun timer reaches 0 or below, whatever stateDuration says.
		if (isDizziness <= 0f) {
			ChangeState(ActorStatus.AttackIdle);
		}
	}
	
	protected virtual void QuitDizziness() {
	}
	#endregion
	
	#region Win
	protected virtual void EnterWin() {
		stateDuration = actorAnim.PlayAni(AniType.ShengLi01, 1);
	}
	
	protected virtual void UpdateWin() {
	}
	
	protected virtual void QuitWin() {
	}
	#endregion

	#region WinIdle
	protected virtual void EnterWinIdle() {
	}

	protected virtual void UpdateWinIdle() {
	}

	protected virtual void QuitWinIdle() {
	}
	#endregion

	#region Lose
	protected virtual void EnterLose() {
		// After the defeat animation the unit drops into LoseIdle.
		stateDuration = actorAnim.PlayAni(AniType.ShiBai01, 1);
	}
	
	protected virtual void UpdateLose() {
		if (stateTimer > stateDuration) {
			ChangeState(ActorStatus.LoseIdle);
		}
	}
	
	protected virtual void QuitLose() {
	}
	#endregion

	#region LoseIdle
	protected virtual void EnterLoseIdle() {
		stateDuration = actorAnim.PlayAni(AniType.ZhanDouDaiJi01, 1);
	}
	
	protected virtual void UpdateLoseIdle() {
	}
	
	protected virtual void QuitLoseIdle() {
	}
	#endregion

	#region ReachEnd
	protected virtual void EnterReachEnd() {
		stateDuration = actorAnim.PlayAni(AniType.GongJi01, 1);
	}
	
	protected virtual void UpdateReachEnd() {
	}
	
	protected virtual void QuitReachEnd() {
	}
	#endregion
	
	#region BeHurt
	protected virtual void EnterBeHurt() {
		// After the hit animation the unit returns to Idle, not AttackIdle.
		stateDuration = actorAnim.PlayAni(AniType.BeiJi01, 1);
	}
	
	protected virtual void UpdateBeHurt() {
		if (stateTimer > stateDuration) {
			ChangeState(ActorStatus.Idle);
		}
	}
	
	protected virtual void QuitBeHurt() {
	}
	#endregion

	#region Confusion
	protected virtual void EnterConfusion() {
		actorAnim.PlayAni(AniType.PaoBu01, 1);
		// The unit's current spot becomes the wander centre; the first target is a random point on
		// a sphere of radius CONFUSION_DISTANCE. For example, a unit direction of (0.6, 0.8, 0)
		// gives an offset of (36, 48, 0), and after the height is flattened the horizontal step is
		// 36.
		guardPosition = myTransform.position;
		// The confusion wander target keeps the guard height, since MoveTo moves in 3D.
		nextStepPos = guardPosition + Random.onUnitSphere * CONFUSION_DISTANCE;
		nextStepPos.y = guardPosition.y;
		// Confused units drop their target, and CannotAttack also blocks them while in this state.
		RemoveAttackTarget();
	}
	
	protected virtual void UpdateConfusion() {
		// A stunned unit does not wander; no exit from Confusion is handled here.
		if (CannotMove())
			return;
		
		LookTo(nextStepPos);
		// A new random point is picked once MoveTo lands within 1 unit of the current one.
		if(MoveTo(nextStepPos)) {
			nextStepPos = guardPosition + Random.onUnitSphere * CONFUSION_DISTANCE;
			nextStepPos.y = guardPosition.y;
		}
	}
	
	protected virtual void QuitConfusion() {
	}
	#endregion
	
	#region Hang
	protected virtual void EnterHang() {
	}
	
	protected virtual void UpdateHang() {
	}
	
	protected virtual void QuitHang() {
	}

	/// <summary>
	/// Ends a hang by going straight to AttackIdle.
	/// </summary>
	public virtual void HangOver() {
		ChangeState(ActorStatus.AttackIdle);
	}
	#endregion

	#region Attraction
	protected virtual void EnterAttraction() {
	}
	
	protected virtual void UpdateAttraction() {
		LookTo(nextStepPos);
		// Pulls the unit towards attractPoint at twice its move speed; only the elapsed duration
		// ends the state, and reaching the point does not end it early.
		ForceTo(attractPoint);
		if(stateTimer > stateDuration) {
			ChangeState(ActorStatus.AttackIdle);
		}
	}
	
	protected virtual void QuitAttraction() {
	}
	
	public virtual void BeAttraction(Vector3 attract, float duration) {
		// The state is changed first, because ChangeState resets the timer, and then the duration
		// and point are set so they are not overwritten.
		ChangeState(ActorStatus.Attraction);
		stateDuration = duration;
		attractPoint = attract;
	}
	#endregion
	
	#region Repel
	protected virtual void EnterRepel() {
		actorAnim.PlayAni(AniType.DaiJi01, 1);
	}
	
	protected virtual void UpdateRepel() {
		LookTo(nextStepPos);
		// Pushes at five times move speed and ends once the unit is within 1 unit of repelPoint.
		if(ForceTo(repelPoint, 5f)) {
			ChangeState(ActorStatus.AttackIdle);
		}
	}
	
	protected virtual void QuitRepel() {
		
	}

	public virtual void BeRepel(Vector3 posTo, int repelMagnitude) {
		// A magnitude of 0 or less leaves the unit's state untouched.
		if(repelMagnitude <= 0)
			return;
		
		ChangeState(ActorStatus.Repel);
		// An unlimited duration means only arriving at the point ends the repel.
		stateDuration = float.MaxValue;
		// The push point is magnitude units along the normalized direction; for example, posTo (3,
		// 0, 4) with magnitude 10 gives an offset of (6, 0, 8). A zero direction normalizes to
		// zero, so the point is the current position and the repel ends on the next update.
		repelPoint = myTransform.position + posTo.normalized * repelMagnitude;
	}
	#endregion

	#region Attack
	//此处考虑怪物多次定义攻击模式，使其攻击时随机选择几段式攻击，并使用实际伤害效果
	protected virtual void EnterAttack() {
		// Coming from any state other than Attack or AttackIdle restarts the combo at the first
		// segment; moving back and forth between those two continues it.
		if(preState != ActorStatus.Attack && preState != ActorStatus.AttackIdle) {
			//非上述几种攻击模式的切换时，将形式恢复为一段式攻击
			attackIndex = 0;
		}
		
		// When an OnAttack passive plays, it replaces the swing: the cooldown restarts and
		// attackCasted is set, so UpdateAttack deals no normal damage this cycle.
		if (skillAI != null && skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnAttack, 0)) {
			//播放被动技能就不会触发普通攻击
			attackCdTimer = actorInfo.attackCd;
			// The passive may itself have changed state, so the animation setup is skipped unless
			// the unit is still in Attack.
			if(curState != ActorStatus.Attack)
				return;
			stateDuration = actorAnim.PlayAniInTime(AniType.GongJi01, actorInfo.attackCd);
			attackEffects = 0;
			attackCasted = true;
			return;
		}
		
		PrepareNormalAttack();
	}
	
	protected void PrepareNormalAttack() {
		// Each segment's animation is stretched to the attack cooldown. For example, with keyTime1
		// 0.2, keyTime2 0.3 and keyTime3 0, index 0 plays the first animation and moves to 1, and
		// index 1 plays the second animation and, since keyTime3 is 0, returns to 0.
		if (attackIndex == 0) {
			stateDuration = actorAnim.PlayAniInTime(AniType.GongJi01, actorInfo.attackCd);
			attackKeyframeTime = keyTime1;
			attackEffects = attackEffect1;
			if (keyTime2 > 0) {
				attackIndex = 1;
			}
		} else if (attackIndex == 1) {
			stateDuration = actorAnim.PlayAniInTime(AniType.GongJi02, actorInfo.attackCd);
			attackKeyframeTime = keyTime2;
			attackEffects = attackEffect2;
			if (keyTime3 > 0) {
				attackIndex = 2;
			} else {
				attackIndex = 0;
			}
		} else if (attackIndex == 2) {
			stateDuration = actorAnim.PlayAniInTime(AniType.GongJi03, actorInfo.attackCd);
			attackKeyframeTime = keyTime3;
			attackEffects = attackEffect3;
			attackIndex = 0;
		}
		
		// The release effect plays right away; the hit itself waits for the keyframe.
		if (attackEffects > 0) {
			EffectController.PlayEffect(attackEffects, this, EffectPlayType.RELEASE);
		}
		// The keyframe is capped at the animation length, so the hit point always falls inside the
		// state's duration.
		if (attackKeyframeTime > stateDuration) {
			attackKeyframeTime = stateDuration;
		}
		// Resetting these makes the new swing able to hit once and blocks the next swing until the
		// cooldown ends.
		attackCasted = false;
		attackCdTimer = actorInfo.attackCd;
		attackBullet = null;
	}

	protected virtual void UpdateAttack() {
		if (attackTarget != null) {
			LookTo(attackTarget.myTransform.position);

			//在上次攻击是远程攻击时，skillAI==attackBullet==null，则最好要判断一下是否飞行到达了目标，到达后才算伤害
			if (!attackCasted && stateTimer >= attackKeyframeTime) {
				// At the keyframe, the target must still be available and within the alert range
				// plus ATTACK_MORE_RANGE. If it fails, CheckTargetAvailable drops the target and
				// attackCasted stays false, so this swing deals no damage.
				if(CheckTargetAvailable(ATTACK_MORE_RANGE)) {
					attackCasted = true;
					PlayAttackEffect();
				}
			}
		}

		// When the animation finishes, NextAttack runs whether or not the hit landed.
		if (stateTimer >= stateDuration) {
			NextAttack();
		}
	}
	
	protected void PlayAttackEffect() {
		// The attack sound plays even when no effect or damage follows.
		AudioMgr.PlaySound(soundAttack);
		if (attackEffects > 0) {
			EffectTemplateVO temp = EffectTemplateVODataCenter.GetTemplateVO(attackEffects, true);
			// For laser effects, a new effect fires only when the target's instance id differs
			// from the last one. A repeat on the same target returns here, so it produces neither
			// a new effect nor direct damage.
			if(temp != null && temp.flyType == (int)EffectFlyType.Laser) {
				if(atkTarget != null && targetID != atkTarget.myTransform.GetInstanceID()) {
					targetID = atkTarget.myTransform.GetInstanceID();
				} else {
					return;
				}
			}
			// When the flight effect yields a projectile, it is given the shooter and the target
			// and direct damage is skipped below. Otherwise the effect is placed at the target's
			// position.
			attackBullet = EffectController.PlayEffect(attackEffects, this, EffectPlayType.FLIGHT);
			if (attackBullet != null) {
				attackBullet.ShootBullet(this, attackTarget, null, 0);
			} else {
				EffectController.PlayEffectPlace(attackEffects, attackTarget.myTransform.position, Quaternion.identity);
			}
		}
		
		// With no projectile, including the case of a zero effect id, damage is applied at once.
		if (attackBullet == null) {
			attackTarget.CalculateAttackDamage(this, attackEffects);
		}
	}
	#endregion

	protected virtual void NextAttack() {
	}

	protected virtual void QuitAttack() {
	}

	//攻击目标
	public bool LookingForEnemy() {
		// A targetType of 0 never looks for enemies.
		if(targetType == 0) {
			return false;
		}
		
		//状态正常的情况下，只有有效目标在目标距离外时才发生改变
		if(!CheckTargetAvailable(ASSAULT_MORE_RANGE) && !GetNewTarget()) {
			return false;
		}
		
		//状态不正常的情况下，要么换目标，要么持有目标保持状态不变
		return AttackOrAssault();
	}
	
	/// <summary>
	/// Picks the highest GetTargetPriority among enemies that CanAttack accepts; on a tie the first
	/// one in list order wins. CanAttack rejects everything while this unit already has a target,
	/// so a search only finds something after the target has been cleared.
	/// </summary>
	public bool GetNewTarget() {
		List<ActorAIBase> aims = GetEnemyList();
		if(aims == null || aims.Count == 0) {
			return false;
		}
		ActorAIBase tempTarget = null;
		int tempPriority = 0;
		//找到最佳的目标
		int priority = 0;
		foreach(ActorAIBase es in aims)  {
			if (CanAttack(es)) {
				priority = GetTargetPriority(es);
				if (tempTarget == null || tempPriority < priority) {
					tempPriority = priority;
					tempTarget = es;
				}
			}
		}

		if(tempTarget == null)
		{
			return false;
		}

		//设置为目标的目标,此处代表强制攻击
		SetAttackTarget(tempTarget);
		// The chosen enemy is linked back only if it can attack this unit, which also requires it
		// to have no target of its own.
		if (tempTarget.CanAttack(this))
			tempTarget.SetAttackTarget(this);
		return true;
	}

	/// <summary>
	/// Attacks when the target is both within range and inside the facing angle; otherwise it
	/// charges with Assault. It always returns true, and it needs attackTarget to be set.
	/// </summary>
	public virtual bool AttackOrAssault() {
		//已经处于作战范围，直接发动攻击
		if(IsTargetInAttackRange() && IsTargetInAttackDirection()) {
			ChangeState(ActorStatus.Attack);
			return true;
		}
		
		//否则冲向敌人
		ChangeState(ActorStatus.Assault);
		return true;
	}
	
	public bool IsAlive(SkillTriggerConditions skillCond=SkillTriggerConditions.Always) {
		// The OnDie condition always counts as alive, so death-triggered passives can still run on
		// a dead unit.
		if(skillCond == SkillTriggerConditions.OnDie)
			return true;
		return actorInfo.curHp > 0 && curState != ActorStatus.Disappear;
	}
	
	public bool IsAvaliable() {
		// Stricter than IsAlive: the unit must be initialized and not invisible. Targeting uses
		// this check.
		return isInited && isInvisible <= 0f && actorInfo.curHp > 0 && curState != ActorStatus.Disappear;
	}
	
	public bool IsMeleeAttackedInIdle() {
		return (isMelee || IsAlive(SkillTriggerConditions.Always)) && isInvisible <= 0f && isDizziness <= 0f && (curState == ActorStatus.AttackIdle || curState == ActorStatus.Idle) && attackerList.Count > 0;
	}
	
	public bool IsMoving() {
		return curState == ActorStatus.Move;
	}
	
	public bool CannotMove() {
		// Only stun prevents movement; silence, temptation and invisibility do not.
		return isDizziness > 0f;
	}
	
	public bool CannotAttack() {
		// Confusion and targetType 0 block attacks, as do stun and invisibility.
		return isDizziness > 0f || isInvisible > 0f || curState == ActorStatus.Confusion || targetType == TargetNone;
	}
	
	public bool CannotCastSkill() {
		// Silence, stun, invisibility, temptation or confusion each block skill casting.
		return isSilence > 0f || isDizziness > 0f || isInvisible > 0f || isTempted > 0f || curState == ActorStatus.Confusion;
	}
	
	/// <summary>
	/// A unit may hold only one target. A melee attacker is also refused when the target cannot be
	/// locked, or when the target's taunt count has reached its taunt limit; for example, with a
	/// limit of 8, the ninth melee attacker is refused.
	/// </summary>
	public virtual bool CanAttack(ActorAIBase targetActor) {
		if(attackTarget != null)//不再开放多点爆发
			return false;
		if(targetActor == null || targetActor.IsAvaliable() == false)
			return false;
		//超出警戒范围的敌人暂时不能攻击
		if(!IsTargetInAlertRange(targetActor))
			return false;
		
		if(CheckCanAttackType(targetActor.isMelee) == false)
			return false;
		if(isMelee) {
			if(targetActor.isMeleeCanLock == false)
				return false;
			if(targetActor.tauntCount >= targetActor.actorInfo.taunt)
				return false;
		}
		return true;
	}

	/// <summary>
	/// TargetMelee accepts only melee targets and TargetRange only ranged ones; TargetBoth or any
	/// other non-zero value accepts both.
	/// </summary>
	public bool CheckCanAttackType(bool targetIsMelee) {
		if(targetType == TargetNone) {
			return false;
		} else if(targetType == TargetMelee) {
			if(!targetIsMelee) {
				return false;
			}
		} else if(targetType == TargetRange) {
			if(targetIsMelee) {
				return false;
			}
		}
		return true;
	}

	//攻击, 先解除两者的attackTarget = null关联，再switch
	public void ClearAttackTargetEachOther() {
		// When the target is also targeting this unit, that link is removed first, and then this
		// unit's own link.
		if(attackTarget == null)
			return;
		if(attackTarget.attackTarget == this) {
			attackTarget.RemoveAttackTarget();
		}
		RemoveAttackTarget();
	}
	
	//撤除近战
	public void RemoveMeleeAttacker() {
		// Runs backwards because each RemoveAttackTarget call removes its unit from attackerList.
		// Ranged attackers keep their link, yet the taunt count is reset to 0 regardless.
		RemoveAttackTarget();
		//删除所有攻击自己的战士
		for(int i= attackerList.Count-1; i>=0; i--) {
			if(attackerList[i].isMelee) {
				attackerList[i].RemoveAttackTarget();
			}
		}
		tauntCount = 0;
	}
	
	//移除目标的攻击者、设置攻击目标
	public void RemoveAttackTarget() {
		// Reverses SetAttackTarget: it removes the path entry, lowers the taunt count only for a
		// melee-versus-melee pair, and removes this unit from the target's attackers; clearing
		// through the property then resets the same-target counters.
		if(attackTarget == null)
			return;
		attackTarget.dataList.Remove(posingData);
		if(isMelee & attackTarget.isMelee) {
			attackTarget.tauntCount--;
		}
		attackTarget.attackerList.Remove(this);
		attackTarget = null;
	}
	
	//清除攻击者信息，移除这个目标所有的攻击者以及攻击目标
	public void ClearAttacker() {
		//移除attackTarget对我的引用
		RemoveAttackTarget();
		//移除所有攻击者我的引用
		for(int i = attackerList.Count-1; i >= 0; i--) {
			// Runs backwards because each call removes the attacker from this list. Anything still
			// left afterwards is logged and cleared by force.
			attackerList[i].RemoveAttackTarget();
		}
		if(attackerList.Count > 0) {
			Debug.LogError(actorInfo.name + " ClearAttacker has remained " + attackerList.Count);
			attackerList.Clear();
		}
		tauntCount = 0;
	}
	
	//设置两者的attackTarget
	public void SetAttackTarget(ActorAIBase actor) {
		//锁定另一个攻击目标，如果之前已经锁定了一个攻击目标，则需要进行转换，首先将原有的记录清除
		if(attackTarget != null && attackTarget != actor) {
			// Switching to a different actor first undoes the old link; setting the same actor
			// again does nothing.
			RemoveAttackTarget();
		}

		//将对象设置为攻击目标
		if(attackTarget == null) {
			attackTarget = actor;
			// The taunt count rises only when both sides are melee, matching the decrement in
			// RemoveAttackTarget, and the Contains check keeps attackerList free of duplicates.
			if(actor.isMelee && isMelee) {
				actor.tauntCount++;
			}
			if(!actor.attackerList.Contains(this))
				actor.attackerList.Add(this);
		}
	}
	
	//注意函数名，不是在战前准备，而是战前准备完毕
	public virtual void OnBattleEnd() {
	}
	public virtual void OnBattleStart() {
	}

	protected virtual int GetAnimId() {
		return 0;
	}
	
	public void UpdateHpSlider() {
		// The level panel bars are updated only for the unit that is the level's current boss or
		// NPC.
		if(UIBattleLevelPanel.instance != null) {
			if(isBoss && LevelManagerBattle.curBossAI == this) {
				UIBattleLevelPanel.instance.SetBossHp(actorInfo);
			}
			
			if(isNpc && LevelManagerBattle.instance.npcAI == this) {
				UIBattleLevelPanel.instance.SetNpcHp(actorInfo.hpPer1);
			}
		}

		if(HpSliderMgr.instance != null) {
			// The floating bar is chosen in this order: hidden when the unit is unavailable, the
			// boss bar, hidden at full HP, the hero bar, then the enemy bar.
			if (!IsAvaliable()) {
				HpSliderMgr.instance.HideBattleHpSlider(gameObject);
			} else if(isBoss) {
				HpSliderMgr.instance.ShowBossHpSlider(gameObject, actorInfo.hpPer1, actorHeight, actorInfo.name);
			} else if (actorInfo.curHp >= actorInfo.maxHp) {
				//满血的时候隐藏血条
				HpSliderMgr.instance.HideBattleHpSlider(gameObject);
			} else if (isCampHero) {
				HpSliderMgr.instance.ShowHpSlider(gameObject, actorInfo.hpPer1, actorHeight, ESliderType.SliderHeroHp);
			} else {
				HpSliderMgr.instance.ShowHpSlider(gameObject, actorInfo.hpPer1, actorHeight, ESliderType.SliderEnemyHp);
			}
		}
	}

	/// <summary>
	/// Turns only in the horizontal plane by at most angularVelocity times deltaTime degrees per
	/// call, and reports done once within 1 degree. A target straight above or below, or at the
	/// same spot, counts as done at once.
	/// </summary>
	public bool LookTo(Vector3 endPos) {
		Vector3 dir = endPos - myTransform.position;
		dir.y = 0;
		if(dir.Equals(Vector3.zero))
			return true;
		Quaternion lookRotation = Quaternion.LookRotation(dir);
		myTransform.rotation = Quaternion.RotateTowards(myTransform.rotation, lookRotation, StaticDataCenter.GetConstVO().angularVelocity * Time.deltaTime);
		if(Quaternion.Angle(lookRotation, myTransform.rotation) < 1f) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// Same as the position overload, but the goal is an absolute yaw about the up axis.
	/// </summary>
	public bool LookTo(float angle) {
		Quaternion lookRotation = Quaternion.AngleAxis(angle, Vector3.up);
		myTransform.rotation = Quaternion.RotateTowards(myTransform.rotation, lookRotation, StaticDataCenter.GetConstVO().angularVelocity * Time.deltaTime);
		if(Quaternion.Angle(lookRotation, myTransform.rotation) < 1f) {
			return true;
		} else {
			return false;
		}
	}

	public bool MoveTo(Vector3 endPos) {
		// Moves in full 3D at move speed and reports arrival within 1 unit, since the squared
		// distance is compared with 1.
		myTransform.position = Vector3.MoveTowards(myTransform.position, endPos, actorInfo.moveSpeed * Time.deltaTime);
		return Vector3.SqrMagnitude(myTransform.position - endPos) < 1f;
	}
	
	public bool ForceTo(Vector3 endPos, float speedRatio=2f) {
		// Like MoveTo with speed multiplied by speedRatio, used for pulls and pushes that ignore
		// the unit's own movement.
		myTransform.position = Vector3.MoveTowards(myTransform.position, endPos, actorInfo.moveSpeed * speedRatio * Time.deltaTime);
		return Vector3.SqrMagnitude(myTransform.position - endPos) < 1f;
	}

	public bool IsTargetInAlertRange(ActorAIBase actor, int moreRange=0) {
		Vector3 deltaDis = myTransform.position - actor.myTransform.position;
		// The integer sum is compared squared against the squared 3D distance, with a strict
		// less-than. For example, warning 100, collider radius 15.7 (truncated to 15), tolerance 1
		// and moreRange 20 give 136, so targets under 136 units away pass.
		int alertRange = actorInfo.warning + (int)actor.actorInfo.colliderRadius + DISTANCE_TOLERANT + moreRange;
		if((alertRange * alertRange) > deltaDis.sqrMagnitude) {
			return true;
		} else {
			return false;
		}
	}	
	
	//不得不写这个函数，因为战斗系统的Update最好按照FrameUpdate的顺序来执行，先更新人的位置，再更新判断啊attackTarget.myTransform可能被销毁
	public bool IsTargetInAttackRange() {
		Vector3 deltaDis = myTransform.position - attackTarget.myTransform.position;
		int attackRange = actorInfo.range + (int)attackTarget.actorInfo.colliderRadius + DISTANCE_TOLERANT;
		if((attackRange * attackRange) > deltaDis.sqrMagnitude) {
			return true;
		} else {
			return false;
		}
	}
	
	public bool IsTargetInAttackDirection() {
		Vector3 dir = attackTarget.myTransform.position - myTransform.position;
		dir.y = 0;
		// The facing test ignores height and passes when the angle to the target is below the
		// configured angle; a target at the same horizontal spot always passes.
		if(dir.Equals(Vector3.zero))
			return true;
		Quaternion lookRotation = Quaternion.LookRotation(dir);
		float delta = Quaternion.Angle(myTransform.rotation, lookRotation);
		if(delta < StaticDataCenter.GetConstVO().angle) {
			return true;
		} else {
			return false;
		}
	}

	public bool IsTargetInMobileRange(ActorAIBase actor, Vector3 center) {
		// Measured from the given centre rather than from this unit, using mobility plus attack
		// range plus the target's radius.
		Vector3 deltaDis = actor.myTransform.position - center;
		int mobileRange = ((int)actorInfo.mobile + (int)actorInfo.range) + (int)actor.actorInfo.colliderRadius;
		if((mobileRange * mobileRange) > deltaDis.sqrMagnitude) {
			return true;
		} else {
			return false;
		}
	}
	
	public bool IsOnPosition(Vector3 pos) {
		Vector3 deltaDis = myTransform.position - pos;
		
		// Arrival means being within actorSize of the point.
		if(actorSize * actorSize > deltaDis.sqrMagnitude)
			return true;
		return false;
	}
	
	public bool IsAttackInCD() {
		return attackCdTimer > 0;
	}

	public int GetTargetPriority(ActorAIBase target) {
		// Taunt priority dominates at times 10000, and a melee unit already attacking this one
		// adds 5000. A melee chooser then subtracts distance, scales by 100 and subtracts the HP
		// percentage; for example, taunt 1, a melee attacker 30 units away at 40 percent HP gives
		// (10000 + 5000 - 30) * 100 - 40 = 1496960. A ranged chooser instead subtracts (100 -
		// progress percent) * 100 for monsters, and bosses get 100 more.
		int priority = target.actorInfo.tauntPriority * 10000;
		
		for(int i = 0; i < attackerList.Count; i++) {
			if(attackerList[i] == target) {
				if(target.isMelee)
					priority += 5000;
				break;
			}
		}
		
		if(isMelee) {
			priority -= target.GetDistanceOnPath(this);
			priority *= 100;
			priority -= (int)target.actorInfo.hpPer100;
		} else if(target is MonsterAI) {
			priority -= (100 - (target as MonsterAI).GetPercentDistance()) * 100;
		}
		
		priority += (target.isBoss ? 100 : 0);
		
		return priority;
	}
	
	public virtual int GetDistanceOnPath(ActorAIBase target) {
		// Straight-line distance truncated to a whole number.
		return (int)(target.myTransform.position - myTransform.position).magnitude;
	}
	
	public bool CheckTargetAvailable(int moreRange=ASSAULT_MORE_RANGE) {
		// Returns false when there is no target. An unavailable target, or one beyond the alert
		// range plus moreRange, is unlinked through RemoveAttackTarget before false is returned.
		if(attackTarget == null) {
			return false;
		} 
		if(!attackTarget.IsAvaliable()) {
			RemoveAttackTarget();
			return false;
		}
		if(!IsTargetInAlertRange(attackTarget, moreRange)) {
			RemoveAttackTarget();
			return false;
		}
		return true;
	}

	//英雄PK类用到的PVPHero里面重写了CastSkill，PVP脚本要用到
	public virtual void CastSkill(AniType type, SkillManager skill) {
		
	}
	
	public virtual bool CanUseSkill(int skillId) {
		// Any positive skill id is accepted.
		if(skillId <= 0)
			return false;
		return true;
	}

	public virtual List<ActorAIBase> GetEnemyList() {
		// Camp heroes fight monsters and everyone else fights heroes; with no battle manager
		// instance the list is null.
		if(LevelManagerBattle.instance != null) {
			return isCampHero ? LevelManagerBattle.GetMonsterList() : LevelManagerBattle.GetHeroList();
		}
		return null;
	}
	
	public virtual List<ActorAIBase> GetFriendList() {
		if(LevelManagerBattle.instance != null){
			return isCampHero ? LevelManagerBattle.GetHeroList() : LevelManagerBattle.GetMonsterList();
		}
		return null;
	}

	//此处计算参数可能需要同时包含物理攻击和法术攻击,在可移动的设备上火球属于投射物，
	//考虑到效率问题，只有当英雄是射手时，才执行AttackDamage计算，因为只有这个时候才是投射物，
	//这里认为所有抛射物的速度是实际传输的，可以在视觉效果上表达抛物的概念
	public int AttackDamage(ActorAIBase attackTo) {
		// Raw attack value truncated to a whole number, with no adjustment for the target.
		return (int)actorInfo.attack;
	}
	
	//当攻击者发动普通攻击的时候，核心是检查buff对伤害值的修正以及引起各类事件的发生,参数为攻击对象:this.attackTarget
	//攻击包括：@物理攻击@治疗@灵魂系伤人伤脑血类和治疗类 @遭遇传送作用的硬性禁锢 @加入破物类，能够破掉增减防当前buff值的buff类等等
	public int CalculateAttackDamage(ActorAIBase attackFrom, int hitEffectId) {
		// Order: a dead target takes 0, a consumed DefendSkill buff blocks the hit, and a dodge
		// returns 0 after reports and passives. After that come the base attack, range buffs,
		// defence buffs clamped at 0, the attacker's DamageTransform, a parry-or-crit roll, the
		// flat real-damage term floored at 1, the crit and parry multipliers, and finally this
		// unit's BeDamageTransform.
		if(!IsAlive(SkillTriggerConditions.Always))
			return 0;
		
		if(buffManager.ConsumeOneBuff((int)BuffType.DefendSkill))
			return 0;
		
		if (CheckDodge((int)attackFrom.actorInfo.hit)) {
			ReportDodge();
			attackFrom.ReportBeDodge();
			
			// Both units' skill AI is used without a null check on the dodge path.
			skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnDodge, 0);
			attackFrom.skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.BeDodge, 0);
			TDDebug.LogAttack(string.Format("{0,6} dodged {1,6}'s attack.", actorInfo.myId, attackFrom.actorInfo.myId));
			return 0;
		}
		
		lastAttackFrom = attackFrom;
		float finalDamage = (int)attackFrom.actorInfo.attack;
		finalDamage = attackFrom.AttackDamage(this);
		
		//判断伤害是否需要进行范围修正
		finalDamage = buffManager.ModifyHurtByRange(attackFrom, this, finalDamage);
		
		//计算伤害的计算公式和技能伤害的公式是相同的，在其中的影响因素是对方的属性参数、自身属性参数，但不会计算本次伤害
		finalDamage = CalculateModifiedDamage(finalDamage, attackFrom.attackProperty);
		finalDamage = attackFrom.buffManager.ModifyHurtToOther(finalDamage, attackFrom, this, BuffType.DamageTransform);
		
		// Parry is rolled first and crit only when no parry happens, so a single hit is never
		// both.
		bool isParry = false;
		bool isCrit = false;
		if(CheckParry((int)attackFrom.actorInfo.storm)) {
			//进行格挡计算
			isParry = true;
		} else if(attackFrom.CheckCrit((int)actorInfo.tenacity)) {
			//进行暴击计算
			isCrit = true;
		}

		//一般是指能千分之几的伤害免费转换为千分之几的真实伤害，还有免伤害的计算方式，对于真实伤害的免伤计算方式为：伤害=攻击力*（伤害比率-免伤比例）
		finalDamage += attackFrom.actorInfo.realDamage - (int)actorInfo.realAvoid;
		// The floor of 1 comes before the multipliers, so a parry can still drop the value below
		// 1; for example, 1 times 0.5 becomes 0 when truncated.
		if(finalDamage < 1) {
			finalDamage = 1;
		}
		
		//进行暴击值计算及格挡减伤的计算，将回传值记录下来，用以修正计算
		if(isCrit) {
			// The crit bonus stacks on top of the hit; for example, 90 damage with a critDamage
			// percentage of 0.5 becomes 135.
			finalDamage *= 1f + StaticDataCenter.GetPercent((int)attackFrom.actorInfo.critDamage);
		}

		if(isParry) {
			finalDamage *= StaticDataCenter.GetPercent((int)actorInfo.blockValue);
		}
		
		finalDamage = buffManager.ModifyHurtToOther(finalDamage, attackFrom, this, BuffType.BeDamageTransform);
		
		//转换伤害
		buffManager.TransportDamageToConnection(finalDamage);
		Hurt(attackFrom, finalDamage);
		ShowDamageNumber((int)finalDamage, isCrit, isParry, SkillType.Normal);
		
		//如果传入的光效ID为0，则使用固定的实力冲击型光效
		PlayHitEffect(hitEffectId);
		ReportBeAttack(isCrit, isParry, (int)finalDamage);
		attackFrom.ReportAttack(isCrit, isParry, (int)finalDamage);
		CheckPassiveTriggerAfterHurt(attackFrom, isCrit, isParry, SkillType.Normal);
		
//buff相关目标
		//检查反击技能，如果击杀对手无需反击，不过这个效果改变了伤害返回值的含义，表示反击实际伤害值
		buffManager.CheckCounterAttack(attackFrom, finalDamage, (int)attackProperty);
		// Counts consecutive hits on the same target for the AttackCount passive; clearing the
		// attacker's target resets it.
		attackFrom.sameTargetAtkCounter++;
		attackFrom.skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.AttackCount, attackFrom.sameTargetAtkCounter);
		
		return (int)finalDamage;
	}

	//当攻击者发动技能的时候，需要考虑技能属性带来的伤害作用，参数为攻击对象
	public int CalculateSkillDamage(ActorAIBase attackFrom, SkillEffectAI skillEffectAI) {
		// Unlike normal attacks, skill hits cannot be dodged, apply the target-buff bonus before
		// defence, and do not raise the same-target hit counter.
		if(!IsAlive(SkillTriggerConditions.Always))
			return 0;
		if(skillEffectAI == null) {
			Debug.LogError("skillEffectAI=null, from actor=" + attackFrom.actorInfo.myId);
			return 0;
		}

		if(buffManager.ConsumeOneBuff((int)BuffType.DefendSkill))
			return 0;
		
		// A hero's skill with specialEffect 0 and castCenter 3 shows the hit effect only on the
		// caster's current target; every other skill shows it on each unit it hits.
		if(attackFrom is HeroAI && skillEffectAI.skillTargetTemp != null) {
			if(skillEffectAI.skillTargetTemp.specialEffect == 0 && skillEffectAI.skillTargetTemp.castCenter == 3) {
				if(attackFrom.atkTarget == this)
					PlayHitEffect(skillEffectAI.showEffectId);
			} else {
				PlayHitEffect(skillEffectAI.showEffectId);
			}
		} else {
			PlayHitEffect(skillEffectAI.showEffectId);
		}
		
		lastAttackFrom = attackFrom;	//记录最近攻击双方，在部分复活技能中会使用
		
		float finalDamage = skillEffectAI.GetDamage(this);	//获取技能传递的整体数值，同时也包含了buff对技能的影响值
		// The per-effect amount is added on top of the skill's base damage rather than replacing
		// it.
		finalDamage += skillEffectAI.GetDamageBySkillEffect(finalDamage);	//获取技能传递的伤害值
		//判断伤害是否需要进行范围修正
		finalDamage = buffManager.ModifyHurtByRange(attackFrom, this, finalDamage);
		finalDamage = attackFrom.buffManager.ModifyHurtToOther(finalDamage, attackFrom, this, BuffType.DamageTransform);
		//计算当前技能目标buff影响的伤害值，就是判断某个技能效果针对某个某几组buff效果有作用的
		finalDamage = CheckBuffModifiedDamage(finalDamage, skillEffectAI.skillEffectTemp.targetBuffId, skillEffectAI);
		//计算伤害的计算公式和技能伤害的公式是相同的，在其中的影响因素是对方的属性参数、自身属性参数，但不会计算本次伤害
		finalDamage = CalculateModifiedDamage(finalDamage, skillEffectAI.attackProperty);

		bool isParry = false;
		bool isCrit = false;
		if(CheckParry((int)attackFrom.actorInfo.storm)) {
			//进行格挡计算
			isParry = true;
		} else if(attackFrom.CheckCrit((int)actorInfo.tenacity)) {
			//进行暴击计算
			isCrit = true;
		}

		//一般是指能千分之几的伤害免费转换为千分之几的真实伤害，还有免伤害的计算方式，对于真实伤害的免伤计算方式为：伤害=攻击力*（伤害比率-免伤比例）
		finalDamage += attackFrom.actorInfo.realDamage - (int)actorInfo.realAvoid;
		if(finalDamage < 1) {
			finalDamage = 1;
		}
		
		//进行暴击值计算及格挡减伤的计算，将回传值记录下来，用以修正计算
		if(isCrit) {
			finalDamage *= 1f + StaticDataCenter.GetPercent((int)attackFrom.actorInfo.critDamage);
		}

		if(isParry) {
			finalDamage *= StaticDataCenter.GetPercent((int)actorInfo.blockValue);
		}
		
		finalDamage = buffManager.ModifyHurtToOther(finalDamage, attackFrom, this, BuffType.BeDamageTransform);
		//转换伤害
		buffManager.TransportDamageToConnection(finalDamage);
		Hurt(attackFrom, finalDamage);
		ShowDamageNumber((int)finalDamage, isCrit, isParry, skillEffectAI.skillType);

//战斗报告
		ReportBeSkill(isCrit, isParry, (int)finalDamage);
		skillEffectAI.ReportHit(isCrit, isParry, (int)finalDamage);
		CheckPassiveTriggerAfterHurt(attackFrom, isCrit, isParry, skillEffectAI.skillType);
//buff相关目标
		//检查反击技能，如果击杀对手无需反击，不过这个效果改变了伤害返回值的含义，表示反击实际伤害值
		buffManager.CheckCounterAttack(attackFrom, finalDamage, skillEffectAI.skillEffectTemp.attribute);
		
		return (int)finalDamage;
	}

	//计算buff造成的伤害
	public int CalculateBuffDamage(BuffInfo buffInfo, float damage) {
		// Periodic buff damage skips dodge, parry, crit and defence, and applies only the flat
		// real-damage term of the buff's source unit, the floor of 1 and BeDamageTransform.
		if(!IsAlive(SkillTriggerConditions.Always))
			return 0;
		ActorAIBase attacker = buffInfo.skillEffectAISource.myActor;
		
		damage += attacker.actorInfo.realDamage - (int)actorInfo.realAvoid;
		if(damage < 1) {
			damage = 1;
		}
		
		damage = buffManager.ModifyHurtToOther(damage, attacker, this, BuffType.BeDamageTransform);
		Hurt(attacker, damage);
		
		ShowDamageNumber((int)damage, false, false, SkillType.Buff);
		
		PlayHitEffect(buffInfo.buffTempVO.showId);
		
		ReportBeSkill(false, false, (int)damage);
		buffInfo.ReportHit((int)damage);
		CheckPassiveTriggerAfterHurt(attacker, false, false, SkillType.Buff);
		return (int)damage;
	}

	//计算伤害的计算公式和技能伤害的公式是相同的，在其中的影响因素是对方的属性参数、自身属性参数，但不会计算本次伤害
	public float CalculateModifiedDamage(float damage, AttackProperty attackProperty) {
		// Negative input is clamped to 0 before and after the buff adjustment, so the result is
		// never negative.
		if(damage < 0) {
			damage = 0;
		}
		damage = buffManager.ModifyHurt(attackProperty, damage);
		if(damage < 0)
			damage = 0;

		return damage;
	}

	//计算当前技能目标buff影响的伤害值
	public float CheckBuffModifiedDamage(float damage, string buffIds, SkillEffectAI skillEffAI) {
		// The bonus scales with the count returned for the first listed buff present. For example,
		// 200 damage, a GetPercent result of 0.5 and a count of 2 add 200, giving 400.
		int buffCount = HasBuffByID(buffIds);
		if(buffCount > 0 && skillEffAI.skillEffectTemp.extraEffect != 0) {
			//附加伤害值为10000，表示成倍的效果，而伤害值是一个小数，表示在原有伤害万分之几倍的值
			float damageAdd = damage * StaticDataCenter.GetPercent(skillEffAI.skillEffectTemp.extraEffect) * buffCount;
			damage += damageAdd;
		}
		return damage;
	}

	//计算实际施加在该对象身上的buff效果，类型检查
	public bool HasBuffByType(string buffSet) {
		// Ids are separated by '|' and parsed with int.Parse, so a non-numeric entry throws; true
		// as soon as any listed type is present.
		if(string.IsNullOrEmpty(buffSet))
			return false;
		string[] buffStr = buffSet.Split(new char[]{ '|' }, System.StringSplitOptions.RemoveEmptyEntries);
		for(int index = 0; index < buffStr.Length; index++) {
			if(this.buffManager.HasBuff((BuffType)int.Parse(buffStr[index])) > 0)
				return true;
		}
		return false;
	}
	
	//计算实际施加在该对象身上的buff效果，ID检查
	public int HasBuffByID(string buffSet) {
		// Returns the count of the first listed id that is present, not a total across all ids.
		if(string.IsNullOrEmpty(buffSet))
			return 0;
		string[] buffStr = buffSet.Split(new char[]{ '|' }, System.StringSplitOptions.RemoveEmptyEntries);
		int refValue = 0;
		for(int index = 0; index < buffStr.Length; index++) {
			refValue = this.buffManager.HasBuff(int.Parse(buffStr[index]));
			if(refValue > 0) {
				return refValue;
			}
		}
		return 0;
	}
	
	//显示伤害数字
	public void ShowDamageNumber(int damage, bool isCrit, bool isParry, SkillType skillType) {
		// Numbers are shown negated. Crit takes precedence over parry, and plain hits on camp
		// heroes show no number.
		if(BattleTipsMgr.instance == null)
			return;
		if(isCrit) {
			if(skillType == SkillType.Normal) {
				BattleTipsMgr.instance.ShowCrit(myTransform.position + damageTipOffset, -damage);
			} else {
				BattleTipsMgr.instance.ShowCritSkill(myTransform.position + damageTipOffset, -damage);
			}
		} else if(isParry) {
			if(skillType == SkillType.Normal) {
				BattleTipsMgr.instance.ShowParry(myTransform.position + damageTipOffset, -damage);
			} else {
				BattleTipsMgr.instance.ShowParrySkill(myTransform.position + damageTipOffset, -damage, false);
			}
		} else {
			if(skillType == SkillType.Normal) {
				if(!isCampHero) {
					BattleTipsMgr.instance.ShowDamage(myTransform.position + damageTipOffset, -damage);
				}
			} else {
				if(!isCampHero){
					BattleTipsMgr.instance.ShowDamageSkill(myTransform.position + damageTipOffset, -damage);
				}
			}
		}
	}

	//实际伤害承受值计算结果，参数即负数不是传入的damage是负数
	public void Hurt(ActorAIBase attackFrom, float damage) {
		// Damage is truncated before it is applied; for example, 50 HP hit for 80.9 loses 80 and
		// is clamped to 0. A hero whose template id matches the constant keeps 1 HP instead of
		// dying. A unit already at 0 HP takes no further damage.
		if(!IsAlive(SkillTriggerConditions.Always))
			return;
		
		actorInfo.ModifyHp((int)-damage);
		
		if(actorInfo.curHp <= 0) {
			bool isImmortal = false;
			HeroAI heroAI = this as HeroAI;
			if(heroAI != null && heroAI.heroTemp != null && heroAI.heroTemp.heroID == 100001)
				isImmortal = true;
			if(isImmortal) {
				actorInfo.curHp = 1;
			} else {
				actorInfo.curHp = 0;
				ChangeState(ActorStatus.Die);
				
				ReportDie();
			}
		}
		
		UpdateHpShow();
	}
	
	//检查受击后的效果，OnHit，OnParry，BeCrit，OnHppercent，BeAttack，包括死亡的检查
	public void CheckPassiveTriggerAfterHurt(ActorAIBase attackFrom, bool isCrit, bool isParry, SkillType skillType) {
		//如果debuff不触发被动技能，有一些副作用
		if(skillType != SkillType.Buff)
			attackFrom.skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnHit, 0);
		
		// The attacker gets OnHit for every hit except buff damage; parry fires on both sides,
		// crit only on the defender.
		if(isParry) {
			skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnParry, 0);
			attackFrom.skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.BeParry, 0);
		}
		if(isCrit) {
			skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.BeCrit, 0);
		}
		
		if(IsAlive(SkillTriggerConditions.Always)) {
			skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnHppercent, 0);
			skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.BeAttack, 0);
			
			if(skillType != SkillType.Normal) {
				skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.BeSkillAttack, 0);
			}
		} else {
			// A lethal hit credits the attacker's kill count, which may fire its OnKill passive,
			// and fires this unit's OnDie passive.
			attackFrom.KilledByMe++;
			skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnDie, 0);
		}
	}
	
	//基类中仅实现了攻击类技能的光效播放动画效果
	public void PlayHitEffect(int effectId) {
		// A zero id, or an effect that fails to play, falls back to the fixed effect id 1 as a
		// release effect.
		if(effectId != 0 && EffectController.PlayEffect(effectId, this, EffectPlayType.HITDAMAGE) != null)
			return;
		EffectController.PlayEffect(1, this, EffectPlayType.RELEASE);
	}

	//实际增益值计算结果
	public void PlayHealEffect(int effectId) {
		// Same fallback pattern as PlayHitEffect, with fixed effect id 2.
		if(effectId != 0 && EffectController.PlayEffect(effectId, this, EffectPlayType.HITCURE) != null)
			return;
		EffectController.PlayEffect(2, this, EffectPlayType.RELEASE);
	}

	//计算实际增益值
	public int CalculateCure(float cureNum, SkillEffectAI skillEffectAI) {
		// The healer's crit chance is its own crit minus 0, so the target's tenacity does not
		// reduce healing crits. The shown, applied and reported amounts are all the truncated
		// value.
		TDDebug.LogSkill(string.Format("CalculateCure {0,6} HP={1}+{2}", actorInfo.name, actorInfo.curHp, cureNum));
		if(!IsAlive(SkillTriggerConditions.Always))
			return 0;
		cureNum = buffManager.ModifyCure(cureNum);
		bool isCrit = false;
		ActorAIBase attackFrom = skillEffectAI.myActor;
		if(attackFrom.CheckCrit(0)) {
			isCrit = true;
			cureNum *= 1f + StaticDataCenter.GetPercent((int)attackFrom.actorInfo.critDamage);
		}
		Cure((int)cureNum);
		BattleTipsMgr.instance.ShowCure(myTransform.position + damageTipOffset, (int)cureNum);
		PlayHealEffect(skillEffectAI.showEffectId);

		ReportBeCure(isCrit, (int)cureNum);
		skillEffectAI.ReportHit(isCrit, false, (int)cureNum);
		return (int)cureNum;
	}
	
	//计算buff对当前值的影响（这种技能的施放流程没有什么特殊范围的处理，所以直接使用技能相关方法）
	public int CalculateBuffCure(BuffInfo buffInfo, float cureNum) {
		// Buff healing uses the heal modifiers but never crits.
		TDDebug.LogSkill(string.Format("CalculateBuffCure {0,6} HP={1}+{2}", actorInfo.name, actorInfo.curHp, cureNum));
		if(!IsAlive(SkillTriggerConditions.Always))
			return 0;
		cureNum = buffManager.ModifyCure(cureNum);
		Cure((int)cureNum);
		BattleTipsMgr.instance.ShowCure(myTransform.position + damageTipOffset, (int)cureNum);
		PlayHealEffect(buffInfo.buffTempVO.showId);
		
		ReportBeCure(false, (int)cureNum);
		buffInfo.ReportCure((int)cureNum);
		return (int)cureNum;
	}

	//设置数值
	public void Cure(int value) {
		// Applies the value through ModifyHp and then refreshes the HP bars.
		actorInfo.ModifyHp(value);
		UpdateHpShow();
	}
	
	public void UpdateHpShow() {
		UpdateHpSlider();
	}

	/// <summary>
	/// Two-digit codes keep only the tens digit; for example, 23 becomes type 2, while 10 and below
	/// are used as they are. A type that matches none of the four cases leaves isMelee and
	/// attackProperty unchanged.
	/// </summary>
	public void SetType(int t, int target = TargetBoth) {
		targetType = target;
		if(t > 10) {
			attackType = (ActorType)(t / 10);
		} else {
			attackType = (ActorType)t;
		}
		if(attackType == ActorType.MeleePhy) {
			isMelee = true;
			attackProperty = AttackProperty.Physical;
		} else if(attackType == ActorType.MeleeMag) {
			isMelee = true;
			attackProperty = AttackProperty.Magic;
		} else if(attackType == ActorType.RangePhy) {
			isMelee = false;
			attackProperty = AttackProperty.Physical;
		} else if(attackType == ActorType.RangeMag) {
			isMelee = false;
			attackProperty = AttackProperty.Magic;
		}
	}
	
	//封装反击闪避格挡概率计算静态系数
	//属性修正后躲避率= (攻方精准-防方闪避) *系数 + 防方闪避 （代表防方回避起到类似作用）
	//属性修正后格挡率= (攻方穿刺-防方格挡) *系数 + 防方格挡 （代表格挡率增加了防方格挡与攻方精准之间差值*系数的增加）
	//属性修正后反击率= (攻方坚韧-防方反击)* 系数+ 防方反击 （代表被反击率增加了防方被反击率与攻方坚韧之间差值乘系数增加）
	//防反率格闪度各有上限，有可能受减免buff情况，使被修正后的该项属性小于0，则已这属性小于0的值
	//在真实的计算公式中实用得更小值，如属性修正后的躲避率为-10%，则经过计算后的实用躲避率为0
	public bool CheckDodge(int rate) {
		// The chance is this unit's dodge minus the attacker's hit, capped by the configured
		// maximum; parry and crit below follow the same pattern with their own stats and luck
		// fields.
		rate = actorInfo.dodge - rate;
		return IsProbability(rate, StaticDataCenter.GetConstVO().dodge, ref dodgeLuck);
	}

	public bool CheckParry(int rate) {
		rate = actorInfo.block - rate;
		return IsProbability(rate, StaticDataCenter.GetConstVO().parryChance, ref parryLuck);
	}
	
	public bool CheckCrit(int rate) {
		rate = actorInfo.crit - rate;
		return IsProbability(rate, StaticDataCenter.GetConstVO().critChance, ref critLuck);
	}

	/// <summary>
	/// Plain roll against the configured chance range, with no luck smoothing.
	/// </summary>
	public static bool IsProbability(int probability) {
		return UnityEngine.Random.Range(0, StaticDataCenter.GetConstVO().chance) < probability;
	}

	/// <summary>
	/// A negative chance fails without changing luck; values above max are capped. Luck grows by
	/// the chance on every call, forces a success above 20000 and a failure below 0, and loses
	/// 10000 on each success. For example, at 3000 from luck 0, the seventh call in a row reaches
	/// 21000 and must succeed; a success at luck 6000 leaves -4000, so the next call, at -1000,
	/// must fail.
	/// </summary>
	public bool IsProbability(int probability, int max, ref int luck) {
		if(probability < 0) {
			return false;
		} else if(probability > max){
			probability = max;
		}
		luck += probability;
		
		bool result;
		if(luck > 20000) {
			result = true;
		} else if(luck < 0) {
			result = false;
		} else {
			result = UnityEngine.Random.Range(0, 10000) < probability;
		}
		if(result == true) luck -= 10000;
		
		return result;
	}

	//战斗胜负结算，如果已经死亡的且非上阵英雄则不允许触发
	public virtual void WinLose(bool isWin) {
		// Only living units play the result state, but AI updates stop for every unit.
		if(IsAlive(SkillTriggerConditions.Always))
			ChangeState(isWin ? ActorStatus.WinIdle : ActorStatus.LoseIdle);

		//由于PVE的特殊性，在这个时候将AI控制关闭
		canUpdate = false;
	}
	
	//施加，叠加沉默
	public void BeSilence(float dur) {
		//在源码中int duration不能减少原有的持续时间
		if(dur > 0f && dur < isSilence)
			return;
		// A positive duration shorter than the remaining one is ignored, while 0 or a negative
		// value always replaces it. A unit caught mid-cast is interrupted and returned to
		// AttackIdle.
		isSilence = dur;
		if(IsAlive(SkillTriggerConditions.Always) && curState == ActorStatus.CastSkill) {
			//至少短时间内不能释放技能
			skillAI.Interrupt();
			ChangeState(ActorStatus.AttackIdle);
		}
	}
	
	//施加，叠加眩晕
	public void BeDizziness(float dur) {
		//在源码中int duration不能减少原有的持续时间
		if(dur > 0f && dur < isDizziness)
			return;
		// Same duration rule as silence. Every living unit enters Dizziness, even with a duration
		// of 0, in which case UpdateDizziness sends it back to AttackIdle on the next update.
		isDizziness = dur;
		if(IsAlive(SkillTriggerConditions.Always)) {
			if(curState == ActorStatus.CastSkill)
				skillAI.Interrupt();	//至少短时间内不能释放技能
			ChangeState(ActorStatus.Dizziness);
		}
	}
	
	//施加，叠加同类型魅惑
	public void BeTempted(float dur) {
		//在源码中int duration不能减少原有的持续时间
		if(dur > 0f && dur < isTempted)
			return;
		// Same duration rule; the battle manager is told to switch sides while the timer is
		// positive and to switch back when it is not.
		isTempted = dur;
		LevelManagerBattle.ChangeTeam(this, isTempted > 0f);
	}

	public virtual void ReportDie() {
		// Every Report method shares this guard: with no report object, the error is logged only
		// the first time and the event is dropped.
		if(report == null) {
			if(reportIsNull) {
				reportIsNull = false;
				Debug.LogError (name + " report == null");
			}
			return;
		}
		report.dieCount++;
	}
	
	public virtual void ReportDodge() {
		if(report == null) {
			if(reportIsNull) {
				reportIsNull = false;
				Debug.LogError (name + " report == null");
			}
			return;
		}
		// A dodge still counts as being hit, in addition to the dodge itself.
		report.beHitCount++;
		report.dodgeCount++;
	}
	
	public virtual void ReportBeDodge() {
		if(report == null) {
			if(reportIsNull) {
				reportIsNull = false;
				Debug.LogError (name + " report == null");
			}
			return;
		}
		report.hitCount++;
		report.beDodgeCount++;
	}

	public virtual void ReportBeAttack(bool isCrit, bool isParry, int value) {
		if(report == null) {
			if(reportIsNull) {
				reportIsNull = false;
				Debug.LogError (name + " report == null");
			}
			return;
		}
		report.beHitCount++;
		
		// Crit and parry are counted exclusively, matching the damage rolls.
		if(isCrit) {
			report.beCritCount++;
		} else if(isParry) {
			report.parryCount++;
		}
		report.beHitTotal += value;
	}

	public virtual void ReportAttack(bool isCrit, bool isParry, int value) {
		if(report == null) {
			if(reportIsNull) {
				reportIsNull = false;
				Debug.LogError (name + " report == null");
			}
			return;
		}
		report.hitCount++;
		
		if(isCrit) {
			report.critCount++;
		} else if(isParry) {
			report.beParryCount++;
		}
		report.hitTotal += value;
	}

	public virtual void ReportBeSkill(bool isCrit, bool isParry, int value) {
		if(report == null) {
			if(reportIsNull) {
				reportIsNull = false;
				Debug.LogError (name + " report == null");
			}
			return;
		}
		report.beSkillCount++;
		if(isCrit) {
			report.beSkillCritCount++;
		}
		report.beSkillTotal += value;
	}
	
	public virtual void ReportBeCure(bool isCrit, int value) {
		if(report == null) {
			if(reportIsNull) {
				reportIsNull = false;
				Debug.LogError (name + " report == null");
			}
			return;
		}
		report.beCureCount++;
		if(isCrit) {
			report.beCureCritCount++;
		}
		
		report.beCureTotal += value;
	}

	public virtual WarReportSkill GetSkillReport(int skillId) {
		// Looks up this unit's report entry for the given skill through WaveRecord.
		return WaveRecord.GetSkill(report, skillId);
	}
}
