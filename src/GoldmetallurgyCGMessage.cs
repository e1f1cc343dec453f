/*
 * Sends two requests: 14300 with no payload and 14302 with one int type. Each ends with the zero
 * optional length before SendPackage.
 */
using UnityEngine;

public class GoldmetallurgyCGMessage : CGMessage 
    {
    public GoldmetallurgyCGMessage():base()
    {
    }

    public static void CG_Show_Goldmetallurgy(bool needWait = true)
    {
        msgWriter = ObtainWriter(14300);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Receive_Goldmetallurgy(int type, bool needWait = true)
    {
        msgWriter = ObtainWriter(14302);
        msgWriter.writeInt(type);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
