/// <summary>
/// Serializable row of ID, buyNum and price, with the same fields as WorldBossBuy.
/// </summary>
[System.Serializable]
public class anniversaryBuyTemplateVO {
    public int ID;
    public int buyNum;
    public int price;
}
