using System;

/// <summary>
/// 一键前往按钮跳转所需VO
/// </summary>
[System.Serializable]
public class GotoTemplateVO
{
    public int gotoID;//ID
    public string InterfaceID;//跳转界面ID
    public int arrow; //箭头类型
    /// <summary>
    /// arrowX and arrowY are integer offsets applied to the arrow's position.
    /// </summary>
    public int arrowX;//箭头位置X坐标偏移
    public int arrowY;//箭头位置Y坐标偏移
    public int directionOfArrow;//箭头方向
    public GotoTemplateVO()
	{
    }
}
