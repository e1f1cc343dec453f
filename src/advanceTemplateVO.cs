/// <summary>
/// Secondary treasure value per equipment, star grade and succinct stage.
/// </summary>
[System.Serializable]
public class advanceTemplateVO {
    //编号
    public int ID;
    //配装备號
    public int equipID;
    //星级
    public int grade;
    //配套強化阶段 Lv0 
    public int succinct;
    //副宝物属性值
    public int value;
}
