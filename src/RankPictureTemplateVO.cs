/// <summary>
/// Maps a ranking and a picture type to the picture shown.
/// </summary>
[System.Serializable]
public class RankPictureTemplateVO {
    // 编号
    public int id;
    // 排行榜图片类型
    public int rankPictureType;
    // 排行榜ID
    public int rankingID;
    // 排行榜图片ID
    public int rankPictureID;
}
