/// <summary>
/// Serializable dialogue row: a speakID, a numeric speakType and the dialogue text.
/// </summary>
[System.Serializable]
public class SpeakTemplateVO {
    /** 编号*/
    public int speakID;
    /** 说话方*/
    public int speakType;
    /** 对话内容*/
    public string dialogue;
}
