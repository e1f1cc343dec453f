/// <summary>
/// Kinds named by RedPointManager.cs.
/// </summary>
public enum EmOperationModelType
{
    Exchange = (int)ActivtyTemplateType.Exchange,
}
