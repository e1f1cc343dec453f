/// <summary>
/// Kinds named by EliteCopyCardsCtrl.cs, EliteCopyManager.cs.
/// </summary>
public enum EnumEliteMonsterState
{
    已击败 = 1,
}
