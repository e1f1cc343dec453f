/// <summary>
/// Serializable row linking an ID and a recruitType to one heroId.
/// </summary>
[System.Serializable]
public class RecruityPreviewTemplateVO {
	public int ID;
	public int recruitType;
	public int heroId;
}
