using UnityEngine;

/// <summary>
/// 英雄缘分
/// </summary>
public class FateCGMessage : CGMessage 
{
    public FateCGMessage():base()
    {
    }
}
