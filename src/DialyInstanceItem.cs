/// <summary>
/// One dungeon of the daily instance list: its template and the battle settings it starts.
/// </summary>
public class DialyInstanceItem
{
    public DailyInstanceTemplateVO instance;
    public BattleNormalSetVO battleNoramlSet;
}
