/// <summary>
/// Function ids TaskLogic checks through RoleDataCenter.IsFunctionOpenedAndShowTips, which takes
/// an int; 42 is the elite difficulty (FbLevelSwithDifficultyCtrl checks the same id).
/// </summary>
public static class EM_FUNCTION_OPEN
{
    public const int EM_FUNCTION_Elite = 42;
    public const int EM_FUNCTION_Club = 20;
}
