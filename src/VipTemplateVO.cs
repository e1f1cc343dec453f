/*
 * Serializable VIP row: level, integral, icon ID and a string languageId.
 */
using UnityEngine;

[System.Serializable]
public class VipTemplateVO {
    public int vipLv;
    public int vipIntegral;
    public int iconId;
    public string languageId;
    
}
