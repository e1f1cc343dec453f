using System;

/// <summary>
/// 加载界面显示条件数据VO
/// </summary>
[Serializable]
public class LoadingShowTemplateVO
{
    public int ID;//编号
    public int tipID;//Tip文字编号
    public int advertisingID;//广告图编号
    public int weight;//权重
    /// <summary>
    /// Min and max pairs bound level, sign-ins and wave for this entry; vipMax has no minimum.
    /// </summary>
    public int levelMin;//角色最小等级
    public int levelMax;//角色最大等级
    public int signinTimesMin;//签到最小次数
    public int signinTimesMax;//签到最大次数
    public int vipMax;//VIP最高等级
    public int hasnotRecharged;//是否从未充值
    public int WaveMin;//波数最小值
    public int WaveMax;//波数最大值

    public LoadingShowTemplateVO()
	{
    }
}
