/// <summary>
/// MysticalTemplateVO table, keyed by ID.
/// </summary>
public class MysticalTemplateVODataCenter : TemplateVODataCenter<MysticalTemplateVODataCenter, MysticalTemplateVO>
{
    protected override int GetID(MysticalTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
