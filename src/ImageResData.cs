/// <summary>
/// 通用图标图片数据VO
/// 包含Icon，header，other
/// </summary>
public class ImageResData  
{
    /// <summary>
    /// Base for icon, head and other image rows: an id paired with an atlas name and an image name.
    /// </summary>
    public int imageID;
    public string atlasName;
    public string imageName;
}
