/// <summary>
/// 波流程对话映射表
/// </summary>
[System.Serializable]
public class WaveDialogueTemplateVO 
{
	/// <summary>
	/// 模板ID
	/// </summary>
    public int wave;
	/// <summary>
	/// 开场对话
	/// </summary>
    public int waveStart;
	/// <summary>
	/// 准备对话
	/// </summary>
    public int enterWar;
	/// <summary>
	/// 战斗开始对话
	/// </summary>
    public int warBegan;
	/// <summary>
	/// 战斗中对话
	/// </summary>
    public string waring;
	/// <summary>
	/// 战斗结束对话
	/// </summary>
    public int warEnd;
	/// <summary>
	/// 收场对话
	/// </summary>
    public int animEnd;
}
