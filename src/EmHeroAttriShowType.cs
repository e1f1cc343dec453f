/// <summary>
/// Kinds named by UIRecruitPreviewItem.cs.
/// </summary>
public enum EmHeroAttriShowType
{
    Preview = 0,
    Preview_Fragment = 1,
}
