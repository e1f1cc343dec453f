/// <summary>
/// Function ids from the opened-function list, by kind. The diamond betting event is 144; the
/// panel it shares with the other betting event (24) tells the two apart by this id.
/// </summary>
public class FunctionOpenDataBase
{
    public enum EType
    {
        DIAMODND_BETTING = 144,
    }
}
