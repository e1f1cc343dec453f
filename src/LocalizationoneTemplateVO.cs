/*
 * Language-pack row with the same key, value and remarks fields as LocalizationTemplateVO.
 */
using System;
using UnityEngine;

/// <summary>
/// 语言包数据VO
/// </summary>
[Serializable]
public class LocalizationoneTemplateVO
{
    public int key;
    public string value;
    public string remarks;
    public LocalizationoneTemplateVO()
	{
    }
}
