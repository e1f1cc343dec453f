using System;

/// <summary>
/// 道标数据VO
/// </summary>
[Serializable]
public class FlagTemplateVO
{
    /// <summary>
    /// One waypoint flag row; flagNameID and flagInfoID are language-pack keys, while flagName and
    /// flagType hold plain text.
    /// </summary>
    public int ID;//道标ID
    public string flagName; //道标名称
    public string flagNameID; //语言包道标名称
    public string flagType; //道标类型
    public string flagInfoID; //语言包道标类型说明
    public int picture; //图标ID
    public int flagMold;//模型ID
    public int flagLv;//道标等级
    public int effectType;//效果类型
    public int addType;//加成类型
    public int effectValue;//加成数值
    public int isCompose;//是否可以合成
    public int composeFlagID;//被合成的道标id
    public int flagNum;//道标个数
    public int grade;//阶数
    public int buyItemType;
    public int buyItemCount;
    public int priority;
    public FlagTemplateVO()
	{
    }

   
}
