/*
 * Builds outgoing draw requests. One carries no payload; the other carries a count-prefixed list
 * of names. Both end with a zero short before SendPackage.
 */
using System.Collections.Generic;
using UnityEngine;

public class FriendCGMessage : CGMessage
    {
    public FriendCGMessage():base()
    {
    }

    public static void CG_Show_Draw_Data(bool needWait = true)
    {
        msgWriter = ObtainWriter(15000);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// An empty list sends only a zero count. A null nameList throws at Count after ObtainWriter
    /// but before any field is written.
    /// </summary>
    public static void CG_Do_Draw(List<string> nameList, bool needWait = true)
    {
        msgWriter = ObtainWriter(15002);
        int i;
        int size = nameList.Count;
        msgWriter.writeInt(size);
        for(i = 0; i < size; i++)
        {
            msgWriter.writeUTF(nameList[i]);
        }
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

}
