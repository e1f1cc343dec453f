/*
 * Runs the defence end point that monsters walk into. InitData fills the static heart counters
 * from the wave data, with an elite-battle override, and each frame Update checks for moving
 * monsters close enough to reach it. Damage arrives through PlayOnHurt, which lowers the shared
 * heart count and refreshes the hp display. At zero it ends the battle as lost and fades the end
 * point out.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class EndPointAI : ActorAIBase
{
    public static int END_POINT_RANGE = 200; //贴图直径.
    /// <summary>
    /// Static, so every end point instance shares one heart pool, and each InitData call overwrites
    /// it.
    /// </summary>
    public static SafeInt maxHeart = 10;    //生命上限
    public static SafeInt heart = 10;   //生命值
    
    private const int END_HANXIANDI_ID = 10051;//寒弦萍缇女神的特殊模型,只有该模型显示血条
    private const int END_HANXIANDI_HEIGHT = 500;//寒弦萍缇女神的特殊模型头顶stateTip高度

    public float guardAngle = -180;

    public void Init(int endPointId)
    {
        InitData(endPointId);
        LoadActorAsset(endPointId);
    }

    protected override void InitData(int actorId)
    {
        base.InitData(0);

        actorInfoBackUp.myId = actorInfo.myId = actorId;
        heart = LevelManagerBattle.waveData.endHP;
        actorInfo.curHp = LevelManagerBattle.waveData.endHP;
        maxHeart = LevelManagerBattle.waveData.endMaxHP;
        actorInfo.maxHp = LevelManagerBattle.waveData.endMaxHP;
        actorHeight = FALLDOWN_SPEED;
        if (Main.battleType == BattleType.ELITE_BATTLE)
        {
            // A positive elite value replaces both current and maximum hp; zero or less keeps the
            // wave values.
            int newHp = Singleton<EliteCopyManager>.Instance.GetEliteSpecialEvent(EnumEliteCopySpecialEvent.EndPointHp);
            if (newHp > 0)
            {
                heart = newHp;
                actorInfo.curHp = newHp;
                maxHeart = newHp;
                actorInfo.maxHp = newHp;
            }
        }
    }

    protected override void InitAtt()
    {
        ChangeState(ActorStatus.Idle);
        base.InitAtt();
        ShowLife();
    }

    public override void StartBattle()
    {
        ShowLife();
	}

    protected override void Update()
    {
        UpdateTimer();
        UpdateState();
        UpdateTurnActor();
        CheckEnemyInCircle();
    }

	/// <summary>
	/// 判断范围内是否有怪物可以攻击
	/// </summary>
	private void CheckEnemyInCircle()
	{
		List<ActorAIBase> enemyList = LevelManagerBattle.GetMonsterList();
        foreach (MonsterAI m in enemyList.OfType<MonsterAI>())
        {
            // Every frame, each moving monster within range is told it has reached this point.
            if (m.IsMoving() && CheckPointInRange(m.myTransform.position, this.myTransform.position, END_POINT_RANGE))
            {
                m.ReachEndPoint(this);
            }
        }
	}

    /// <summary>
    /// 判断点是否在菱形中
    /// </summary>
    /// <param name="aimpos"></param>
    /// <param name="oPos"></param>
    /// <param name="range"></param>
    /// <returns></returns>
    public bool CheckPointInRange(Vector3 aimpos, Vector3 oPos, int range)
    {
        float x = Mathf.Abs(aimpos.x - oPos.x);
        float z = Mathf.Abs(aimpos.z - oPos.z);

        //以下算法为菱形
        if(x + z < range)
            return true;
        else if (x > range || z > range)
            return false;
        else if (x * x + z * z > range * range)
            return false;
        return true;
    }

    protected override void UpdateDisappear()
    {
        // Fades over one second of state time, then hides the model and stops updates.
        SetAlpha(1-stateTimer);
        if (stateTimer > 1f)
        {
            HideActorObject();
            canUpdate = false;
        }
    }

    public bool PlayOnHurt(int damage)
    {
        TDDebug.LogAI("EndPoint PlayOnHurt " + damage, DebugLevel.Info);
        // Only negative values count as damage; zero or positive is ignored and reported as still
        // alive.
        if (damage >= 0)
        {
            return true;
        }
        heart += damage;
        if (heart < 0)
        {
            heart = 0;
        }
        AudioMgr.PlaySound(10000);
        LevelManagerBattle.ShowEndPointHurtEffect();
        ShowLife();
        // Heart 10 hit by -3 leaves 7 and plays the hurt state; reaching zero instead loses the
        // battle and returns false.
        if (heart <= 0)
        {
            LevelManagerBattle.instance.WinLose(false);
            ChangeState(ActorStatus.Disappear);
            EffectController.PlayEffect(28, this, EffectPlayType.RELEASE);
            return false;
        }
        ChangeState(ActorStatus.BeHurt);
        EffectController.PlayEffect(27, this, EffectPlayType.RELEASE);
        return true;
    }

    private void ShowLife()
    {
        if (HpSliderMgr.instance != null && actorInfo.myId == END_HANXIANDI_ID)
            HpSliderMgr.instance.ShowHpSlider(gameObject, 1.0f * heart / maxHeart, actorHeight, ESliderType.SliderEndPointHp); //显示血条
        BattleInfo.RefreshHp();
    }

    private void OnMouseClickEvent()
    {
        if (curState == ActorStatus.Idle)
            AudioMgr.PlaySound(10001 + Time.frameCount % 3);
    }
}
