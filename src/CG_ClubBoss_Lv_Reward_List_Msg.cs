/*
 * Consists solely of the optional block, a short size followed by bytes when the size is above
 * zero.
 */
using UnityEngine;


public class CG_ClubBoss_Lv_Reward_List_Msg
{
    public short optionalSize;
    public byte[]  optionalData;

    public CG_ClubBoss_Lv_Reward_List_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        optionalSize = reader.readShort();
        // A non-positive size reads nothing further.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        // Writes a zero short instead of the block when the size is 0, the array is null, or the
        // length differs from optionalSize.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
        {
            writer.writeShort(0); 
        }
        else
        {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData); 
        }
    }
}
