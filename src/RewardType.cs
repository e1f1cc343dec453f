/// <summary>
/// Reward kinds named by SignInPanel.cs, compared with the int item types of the templates.
/// HERO_TAG is a hero reward.
/// </summary>
public static class RewardType
{
    public const int HERO_TAG = (int)EItemType.Hero;
}
