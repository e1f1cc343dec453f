/*
 * Builds and sends outgoing flag and pet-list requests. Each static method obtains the shared
 * msgWriter for a fixed id, writes its int fields in order, ends with a zero short, then calls
 * SendPackage with needWait.
 */
using UnityEngine;

public class FlagCGMessage : CGMessage 
    {
    public FlagCGMessage():base()
    {
    }

    public static void CG_Install_Flag(int flag1id, int position, bool needWait = true)
    {
        msgWriter = ObtainWriter(11204);
        msgWriter.writeInt(flag1id);
        msgWriter.writeInt(position);
        // The trailing zero short matches the zero optionalSize that the _Msg Write methods emit
        // when they carry no optional bytes.
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Compose_Flag(int flagcodeid, bool needWait = true)
    {
        msgWriter = ObtainWriter(11206);
        msgWriter.writeInt(flagcodeid);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Compose_All_Flag(bool needWait = true)
    {
        msgWriter = ObtainWriter(11213);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Get_PetList(bool needWait = true)
    {
        msgWriter = ObtainWriter(11215);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

}
