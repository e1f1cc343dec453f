/*
 * Serializes only the optional block: a short length and, when positive, that many bytes.
 */
using UnityEngine;


public class CG_ClubBoss_Show_BagInfo_List_Msg
{
    public short optionalSize;
    public byte[]  optionalData;

    public CG_ClubBoss_Show_BagInfo_List_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        optionalSize = reader.readShort();
        // Zero or negative sizes stop the read, so optionalData keeps its earlier value.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        // If the size and the array disagree, only a zero short is written and the payload is
        // dropped.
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
