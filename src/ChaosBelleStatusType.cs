/// <summary>
/// Kinds named by UIOperationChaosBelleBoxCtrl.cs.
/// </summary>
public enum ChaosBelleStatusType
{
    NotReceive = 0,
    Received = 1,
}
