/// <summary>
/// Client settings per region: branch, central server address, platform type name and platform ID.
/// </summary>
[System.Serializable]
public class SettingTemplateVO {
    /// <summary>
    /// 编号
    /// </summary>
    public int settingID;
    /// <summary>
    /// 版本ID
    /// </summary>
    public int regionID;
    /// <summary>
    /// 分支号设置
    /// </summary>
    public string branchNumber;
    /// <summary>
    /// 中心服地址设置
    /// </summary>
    public string centerServerAddress;
    /// <summary>
    /// 平台类型名称设置
    /// </summary>
    public string platformTypeName;
    /// <summary>
    /// 空岛平台ID设置
    /// </summary>
    public int skylinePlatformID;
}
