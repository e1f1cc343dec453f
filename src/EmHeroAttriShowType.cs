/// <summary>
/// Kinds named by UIRecruitPreviewItem.cs.
/// </summary>
public enum EmHeroAttriShowType
{
    Preview_Fragment = 0,
    Preview = 1,
}
