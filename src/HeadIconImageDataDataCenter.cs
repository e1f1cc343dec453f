/// <summary>
/// HeadIconImageData table, keyed by imageID.
/// </summary>
public class HeadIconImageDataDataCenter : TemplateVODataCenter<HeadIconImageDataDataCenter, HeadIconImageData>
{
    protected override int GetID(HeadIconImageData templateVO)
    {
        return templateVO.imageID;
    }
}
