/// <summary>
/// Attack type of an actor (ActorAIBase.SetType): melee or ranged, physical or magic. The table
/// value is 1 to 4, or that digit times ten plus a second digit.
/// </summary>
public enum ActorType
{
    MeleePhy = 1,
    MeleeMag = 2,
    RangePhy = 3,
    RangeMag = 4,
}
