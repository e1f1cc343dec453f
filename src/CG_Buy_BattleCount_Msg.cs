/*
 * Holds only the optional trailing block: a short length and, when that length is positive, that
 * many bytes.
 */
using UnityEngine;


public class CG_Buy_BattleCount_Msg
{
    public short optionalSize;
    public byte[]  optionalData;

    public CG_Buy_BattleCount_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        optionalSize = reader.readShort();
        // Sizes of zero or below skip readBytes, so optionalData stays null on a fresh instance.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        // Any mismatch between optionalSize and the array writes a bare zero short, which Read
        // then treats as an empty block.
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
