/*
 * Sends three requests by fixed id: 21200 with no payload, 21202 with a haremId, and 21204 with a
 * haremId followed by count. Each is closed by the zero optional length.
 */
using UnityEngine;

public class HaremCGMessage : CGMessage 
{
    public HaremCGMessage():base()
    {
    }

    public static void CG_Show_Harem_Info(bool needWait = true)
    {
        msgWriter = ObtainWriter(21200);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Harem_Interact(int haremId, bool needWait = true)
    {
        msgWriter = ObtainWriter(21202);
        msgWriter.writeInt(haremId);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Harem_Award(int haremId, int count, bool needWait = true)
    {
        msgWriter = ObtainWriter(21204);
        msgWriter.writeInt(haremId);
        msgWriter.writeInt(count);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
