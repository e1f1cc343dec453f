/// <summary>
/// Row ids of the constant table read through constantTemplateVODataCenter; its single row has id 1.
/// </summary>
public enum ConstantTemplate
{
    ARTIFACT_EXCLUSIVE = 1,
}
