/*
 * Carries only the optional block: a short length and, when positive, that many bytes.
 */
using UnityEngine;


public class CG_Charge_First_Draw_Msg
{
    public short optionalSize;
    public byte[]  optionalData;

    public CG_Charge_First_Draw_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        optionalSize = reader.readShort();
        // Zero or negative sizes stop the read, leaving optionalData as it was.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        // If optionalSize and optionalData disagree in any way, a zero short is written and the
        // bytes are dropped.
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
