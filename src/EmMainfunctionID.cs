/// <summary>
/// Kinds named by RedPointManager.cs.
/// </summary>
public enum EmMainfunctionID
{
    EmMainActive = 0,
    EmMainGetVIP = 1,
}
