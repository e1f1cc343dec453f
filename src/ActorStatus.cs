/// <summary>
/// States of an actor's state machine (ActorAIBase.curState); each has its Enter, Update and
/// Quit step. NULL (0, the default) is the state before the first ChangeState.
/// </summary>
public enum ActorStatus
{
    NULL = 0,
    Born,
    Idle,
    Portal,
    Move,
    MovePos,
    Assault,
    AssaultBack,
    Attack,
    AttackIdle,
    Die,
    Grave,
    Disappear,
    Reborn,
    CastSkill,
    Dizziness,
    Win,
    WinIdle,
    Lose,
    LoseIdle,
    ReachEnd,
    BeHurt,
    Confusion,
    Hang,
    Attraction,
    Repel,
    TriggerReady,
    TriggerCast,
    TriggerCD,
}
