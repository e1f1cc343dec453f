/// <summary>
/// Serializable row pairing a thanksID with its thanksDes text, with no behaviour.
/// </summary>
[System.Serializable]
public class ThanksTemplateVO {
	public int thanksID;
	public string thanksDes;
}
