using com.nucleus.gc.protocols;

/// <summary>
/// Empty subclass of CGMessage.
/// </summary>
public class AamacrosCGMessage:CGMessage
{
}
