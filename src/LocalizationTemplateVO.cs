/*
 * Serializable language-pack row pairing an int key with value and remarks strings.
 */
using System;

/// <summary>
/// 语言包数据VO
/// </summary>
[Serializable]
public class LocalizationTemplateVO
{
    public int key;
    public string value; 
    public string remarks;
    public LocalizationTemplateVO ()
	{
    }

}
