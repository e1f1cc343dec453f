
/// <summary>
/// Empty subclass of CGMessage that adds no members of its own.
/// </summary>
public class AamacrosCGMessage:CGMessage
{
}
