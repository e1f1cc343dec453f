/// <summary>
/// Kinds named by RedPointManager.cs.
/// </summary>
public enum EmMainfunctionID
{
    EmMainActive = (int)EmFunctionID.Activity,
    EmMainGetVIP = (int)EmFunctionID.OperationActivity,
}
