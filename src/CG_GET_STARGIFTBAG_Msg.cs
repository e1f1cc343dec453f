/// <summary>
/// Encodes itemId as an int, then an optional byte block. Read stores bytes only for a positive
/// size. Write substitutes a zero size when optionalData is null or its length differs from
/// optionalSize.
/// </summary>
public class CG_GET_STARGIFTBAG_Msg
{
    public int itemId;
    public short optionalSize;
    public byte[] optionalData;

    public CG_GET_STARGIFTBAG_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        itemId = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(itemId);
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
