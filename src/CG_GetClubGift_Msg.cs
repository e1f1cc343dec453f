/// <summary>
/// Serializes clubId as an int, giftKey as a long and clubGiftType as an int, in that mixed-width
/// order, which Read and Write share. An optional byte block follows. Write sends it only when
/// optionalSize is nonzero and matches optionalData's length, and otherwise sends zero.
/// </summary>
public class CG_GetClubGift_Msg
{
    public int clubId;
    public long giftKey;
    public int clubGiftType;
    public short optionalSize;
    public byte[] optionalData;

    public CG_GetClubGift_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        clubId = reader.readInt();
        giftKey = reader.readLong();
        clubGiftType = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(clubId);
        writer.writeLong(giftKey);
        writer.writeInt(clubGiftType);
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
