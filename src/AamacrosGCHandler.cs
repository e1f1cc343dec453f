/// <summary>
/// Declares an empty handler class that has no members or behavior.
/// </summary>
public class AamacrosGCHandler
{
}
