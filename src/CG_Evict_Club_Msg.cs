/// <summary>
/// Serializes uid as a long, then clubId as an int, then an optional payload, and Read and Write
/// keep this long-then-int order alike. Write sends payload bytes only when optionalSize is nonzero
/// and equals optionalData's length.
/// </summary>
public class CG_Evict_Club_Msg
{
    public long uid;
    public int clubId;
    public short optionalSize;
    public byte[] optionalData;

    public CG_Evict_Club_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        uid = reader.readLong();
        clubId = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(uid);
        writer.writeInt(clubId);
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
