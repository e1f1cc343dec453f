/*
 * Sends the gold tree show, challenge and award requests. Fields go out in a fixed order: treeLv
 * as an int, then isDouble as a single byte. The award request also sends awardCount as an int.
 * Every request ends with the zero optional length.
 */
using UnityEngine;

public class GoldtreeCGMessage : CGMessage 
    {
    public GoldtreeCGMessage():base()
    {
    }

    public static void CG_Show_GoldTree(bool needWait = true)
    {
        msgWriter = ObtainWriter(11905);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Challenge_GoldTree(int treeLv, byte isDouble, bool needWait = true)
    {
        msgWriter = ObtainWriter(11907);
        msgWriter.writeInt(treeLv);
        msgWriter.writeByte(isDouble);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// awardCount is written after isDouble, so the receiver must read int, byte, int in that
    /// order.
    /// </summary>
    public static void CG_Award_GoldTree(int treeLv, byte isDouble, int awardCount, bool needWait = true)
    {
        msgWriter = ObtainWriter(11909);
        msgWriter.writeInt(treeLv);
        msgWriter.writeByte(isDouble);
        msgWriter.writeInt(awardCount);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

}
