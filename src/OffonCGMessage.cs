using System.Collections.Generic;

/// <summary>
/// Sends the Offon requests: each sender takes a writer for its NetMessageType ID, writes its fields
/// in the order of its CG message class, then the empty optional trailer.
/// </summary>
public class OffonCGMessage : CGMessage
{
}
