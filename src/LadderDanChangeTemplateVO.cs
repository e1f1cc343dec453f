using System;

/// <summary>
/// 购买次数花费数据VO
/// </summary>
[Serializable]
public class LadderDanChangeTemplateVO
{
    /// <summary>
    /// Keyed by purchase number, so each extra buy reads its own row.
    /// </summary>
    public int num;//购买次数
    public int cost;//消耗钻石数量
    public LadderDanChangeTemplateVO()
	{
    }
}
