/*
 * Serializes only the optional block: a short length and, when positive, that many bytes.
 */
using UnityEngine;


public class CG_Buy_Precious_Msg
{
    public short optionalSize;
    public byte[]  optionalData;

    public CG_Buy_Precious_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        optionalSize = reader.readShort();
        // A size of zero or less reads nothing more, so optionalData stays null on a new instance.
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }

    }

    public void Write(MsgWriter writer)
    {
        // A length that disagrees with the array, or a null array, results in a zero short and no
        // payload bytes.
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
