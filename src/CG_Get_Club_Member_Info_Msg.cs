/// <summary>
/// Carries clubId as an int, then an optional byte block. Read fills optionalData only for a
/// positive size. Write emits the block only when optionalSize is nonzero and matches the array
/// length, and otherwise writes zero.
/// </summary>
public class CG_Get_Club_Member_Info_Msg
{
    public int clubId;
    public short optionalSize;
    public byte[] optionalData;

    public CG_Get_Club_Member_Info_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        clubId = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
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
