/// <summary>
/// Kinds named by SignInPanel.cs.
/// </summary>
public enum RewardType
{
    HERO_TAG = 0,
}
