/// <summary>
/// Serializes heroKey and ornamentsKey as longs, then a short optionalSize and, when that is above
/// zero, that many bytes. On Write, a size of 3 with a 2-byte array yields a lone zero length and
/// no data.
/// </summary>
public class CG_Dress_Ornaments_Msg
{
    public long heroKey;
    public long ornamentsKey;
    public short optionalSize;
    public byte[] optionalData;

    public CG_Dress_Ornaments_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        heroKey = reader.readLong();
        ornamentsKey = reader.readLong();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(heroKey);
        writer.writeLong(ornamentsKey);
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
