/// <summary>
/// 特效挂接点
/// </summary>
public enum EffectPoint
{
	//对象中心脚部点
    Jiao=0,
	//对象中心头部点
    Tou=1,
    //对象左手挂接点节点名=Shou
    Shou=2,
    //对象右手挂接点名Du
    Du=3,
    //脚下
    Ground=4,
    //武器节点
    Weapon = 5,
    //渲染器位置挂点
    JiaoG=6,
    //屏幕挂点
    Screen=7,
    //型号 光环
    Halo = 8,
}
