/// <summary>
/// Sound entry. soundVolume is the only float field, and solo marks a sound that interrupts.
/// </summary>
[System.Serializable]
public class SoundTemplateVO {
    //编号
    public int soundID;
    //音效名称
    public string soundName;
    //优先级
    public int priority;
    //播放音效
    public float soundVolume;
    //是否打断
    public int solo;
}
