/// <summary>
/// Enemy actor marker with a path id that defaults to -1.
/// </summary>
public class EnemyMark : ActorMark
{
    public int pathID = -1;

}
