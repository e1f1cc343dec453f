/// <summary>
/// A line in a speech library, with its chance to appear.
/// </summary>
[System.Serializable]
public class anniversarySpeakTemplateVO {
    //编号
    public int ID;
    //台词库编号
    public int speakLibrary ;
    //台词
    public string speak ;
    //台词ID
    public string speakID ;
    //出现几率
    public int chance;
}
