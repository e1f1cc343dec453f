/// <summary>
/// MysticalShopTemplateVO table (the mystery shop's goods), keyed by the entry's ID.
/// </summary>
public class MysticalShopTemplateVODataCenter : TemplateVODataCenter<MysticalShopTemplateVODataCenter, MysticalShopTemplateVO>
{
    protected override int GetID(MysticalShopTemplateVO templateVO)
    {
        return templateVO.ID;
    }
}
