using System;

/// <summary>
/// 静态表案例 AnimationTemplateVO
/// </summary>
[System.Serializable]
public class AnimationTemplateVO
{
    /// <summary>
    /// clip的ID
    /// </summary>
    public int   clipID;
    /// <summary>
    /// 动画clip的名字
    /// </summary>
    public string clipName;
    /// <summary>
    /// 动画总长度
    /// </summary>
    public int    totalLen;
    /// <summary>
    /// 特殊帧1
    /// </summary>
    public int    keyFrame1;    
    /// <summary>
    /// 特殊帧2
    /// </summary>
    public int    keyFrame2 ;   
    /// <summary>
    /// 特殊帧3
    /// </summary>
    public int    keyFrame3 ;    
}
