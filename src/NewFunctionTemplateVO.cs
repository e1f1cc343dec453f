using System;

/// <summary>
/// 功能解锁表数据VO
/// </summary>
[Serializable]
public class NewFunctionTemplateVO
{
    public int ID;//功能ID
    public string functionName;//功能名称（显示名字）
    /// <summary>
    /// openWave and openLv gate unlocking; functionShowLv, promptLv and promptCloseLv control
    /// display and the completion prompt.
    /// </summary>
    public int openWave;//开放波数
    public int openLv;//开放等级
    public int isPrompt;//是否完成时提示方式
    public int picture;//完成时图标
    public string desID;//功能描述
    public string clickTips;//未开放时显示提示
    public int banList;//打开特定屏蔽功能列表
    public string functionNameLang;//语言包
    public int functionShowLv;//展示开放等级
    public int promptLv;//显示完成提示的等级
    public int promptCloseLv;//隐藏完成提示的等级
    public string prompt;//完成提示特效路径
    public NewFunctionTemplateVO()
	{
		
	}
}
