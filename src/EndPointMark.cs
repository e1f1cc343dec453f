/// <summary>
/// Marker type that adds no members to the base placement marker.
/// </summary>
public class EndPointMark : InstanceMark
{

}
