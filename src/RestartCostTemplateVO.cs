/// <summary>
/// Serializable row mapping an ID to an int cost, with no behaviour.
/// </summary>
[System.Serializable]
public class RestartCostTemplateVO {
    public int ID;
    public int cost;
}
