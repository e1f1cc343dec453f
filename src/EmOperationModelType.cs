/// <summary>
/// Kinds named by RedPointManager.cs.
/// </summary>
public enum EmOperationModelType
{
    Exchange = 0,
}
