/// <summary>
/// Boss marker that adds no members to the actor marker it extends.
/// </summary>
public class BossMark : ActorMark
{

}
