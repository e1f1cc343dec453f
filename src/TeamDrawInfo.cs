public class TeamDrawInfo
{
}
