/// <summary>
/// IconImageData table, keyed by imageID.
/// </summary>
public class IconImageDataDataCenter : TemplateVODataCenter<IconImageDataDataCenter, IconImageData>
{
    protected override int GetID(IconImageData templateVO)
    {
        return templateVO.imageID;
    }
}
