/// <summary>
/// Carries id as an int, then an optional byte block. Read reads bytes only for a positive size.
/// Write falls back to a zero size when the array is missing or has the wrong length.
/// </summary>
public class CG_Get_Belles_Award_Msg
{
    public int id;
    public short optionalSize;
    public byte[] optionalData;

    public CG_Get_Belles_Award_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        id = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(id);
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
};
