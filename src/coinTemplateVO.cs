/// <summary>
/// Coin with names, type strings, a picture and a trait.
/// </summary>
[System.Serializable]
public class coinTemplateVO {
    //币编号
    public int ID;
    //币名称
    public string name;
    //币名称LanID
    public string nameID;
    //禁用
    public string type;
    //禁用
    public string typeID;
    //图片
    public int piture;
    //特性
    public int trait;
}
