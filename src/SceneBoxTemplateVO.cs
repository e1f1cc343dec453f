/// <summary>
/// Scene box made from a resource, with a value, a lifetime, and effects for spawn, waiting and
/// click.
/// </summary>
[System.Serializable]
public class SceneBoxTemplateVO {
    /// <summary>
    /// SceneBox编号
    /// </summary>
	public int boxID;
    /// <summary>
    /// 资源名
    /// </summary>
    public string assetName;
    /// <summary>
    /// 资源ID
    /// </summary>
    public int resID;
    /// <summary>
    /// 值
    /// </summary>
    public int value;
    /// <summary>
    /// 存活时间
    /// </summary>
    public int lifetime;
    /// <summary>
    /// 生成特效
    /// </summary>
    public int bornEffect;
    /// <summary>
    /// 等待特效
    /// </summary>
    public int awaitEffect;
    /// <summary>
    /// 点击特效
    /// </summary>
    public int clickEffect;
}
