/// <summary>
/// TextureData table, keyed by textureID.
/// </summary>
public class TextureDataDataCenter : TemplateVODataCenter<TextureDataDataCenter, TextureData>
{
    protected override int GetID(TextureData templateVO)
    {
        return templateVO.textureID;
    }
}
