/// <summary>
/// Kinds named by TaskLogic.cs.
/// </summary>
public enum EM_FUNCTION_OPEN
{
    EM_FUNCTION_Elite = 0,
    EM_FUNCTION_Club = 1,
}
