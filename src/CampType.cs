/// <summary>
/// Side an actor fights on (ActorInfo.camp). Hero and Monster are the player's side and the
/// neutral/NPC side; ENEMY is the attacking monsters; boxes come after the fighting camps.
/// </summary>
public enum CampType
{
    Hero = 1,
    Monster = 2,
    ENEMY = 3,
    BoxBegin = 4,
}
