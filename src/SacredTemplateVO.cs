/// <summary>
/// Altar row: names, art, unlock rule, grade, level and two property bonuses. Each bonus is a
/// property, a bonus type and a value. The name and hint fields come in text and ID string pairs.
/// </summary>
[System.Serializable]
public class SacredTemplateVO {
    /// <summary>
    /// 编号
    /// </summary>
    public int ID;
    /// <summary>
    /// 名称
    /// </summary>
    public string sacredName;
    /// <summary>
    /// 显示名称ID
    /// </summary>
    public string sacredNameID;
    /// <summary>
    /// 祭坛图片
    /// </summary>
    public int picture;
    /// <summary>
    /// resID
    /// </summary>
    public int model;
    /// <summary>
    /// 可截取的头像
    /// </summary>
    public int headIcon;
    /// <summary>
    /// 解锁条件
    /// </summary>
    public int unlock;
    /// <summary>
    /// 品阶
    /// </summary>
    public int grade;
    /// <summary>
    /// 加成属性1
    /// </summary>
    public int addProperty1;
    /// <summary>
    /// 属性加成类型1
    /// </summary>
    public int propertyType1;
    /// <summary>
    /// 属性加成值1
    /// </summary>
    public int propertyValue1;
    /// <summary>
    /// 加成属性2
    /// </summary>
    public int addProperty2;
    /// <summary>
    /// 属性加成类型2
    /// </summary>
    public int propertyType2;
    /// <summary>
    /// 属性加成值2
    /// </summary>
    public int propertyValue2;
    /// <summary>
    /// 加成提示
    /// </summary>
    public string propertyTypeDescribe;
    /// <summary>
    /// 加成提示
    /// </summary>
    public string propertyTypeDescribeID;
    /// <summary>
    /// 祭坛等级
    /// </summary>
    public int sacredLevel;
}
