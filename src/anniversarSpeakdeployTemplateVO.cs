/// <summary>
/// Serializable row pointing one ID at two int speakLibrary numbers.
/// </summary>
[System.Serializable]
public class anniversarSpeakdeployTemplateVO
{
	//编号
	public int ID;
	//台词组编号
	public int speakLibrary1 ;
	//台词组编号
	public int speakLibrary2 ;
}
