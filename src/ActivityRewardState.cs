/// <summary>
/// Kinds named by SurveyPanel.cs.
/// </summary>
public enum ActivityRewardState
{
    STATE_ALREADY_GIVEN = 1,
}
