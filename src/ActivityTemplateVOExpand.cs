/// <summary>
/// Treats an activity template as open only when FunctionOpenMgr.CheckFunctionOffByGM does not
/// report its functionId off and RoleDataCenter reports that function opened.
/// </summary>
public static class ActivityTemplateVOExpand
{
    /// <summary>
    /// 是否活动开启
    /// </summary>
    public static bool IsFunctionOpen(this ActivityTemplateVO activityTmpl)
    {
        if (FunctionOpenMgr.CheckFunctionOffByGM(activityTmpl.functionId))
        {
            return false;
        }
        return RoleDataCenter.IsFunctionOpened(activityTmpl.functionId);        
    }
}
