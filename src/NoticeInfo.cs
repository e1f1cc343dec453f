/// <summary>
/// One announcement of the settings page: title, text, its place in the list, its kind (hot,
/// new...) and a picture id.
/// </summary>
public class NoticeInfo
{
    public string title;
    public string info;
    public int index;
    public NoticeType type;
    public int textureID;
}
