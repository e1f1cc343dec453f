/// <summary>
/// Phase of a flying attack (AttackAIBase.state): moving to its target, waiting out its effect,
/// or ended.
/// </summary>
public enum AttackState
{
    AS_MOVE = 0,
    AS_WAIT,
    AS_END,
}
