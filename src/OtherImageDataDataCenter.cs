/// <summary>
/// OtherImageData table, keyed by imageID.
/// </summary>
public class OtherImageDataDataCenter : TemplateVODataCenter<OtherImageDataDataCenter, OtherImageData>
{
    protected override int GetID(OtherImageData templateVO)
    {
        return templateVO.imageID;
    }
}
