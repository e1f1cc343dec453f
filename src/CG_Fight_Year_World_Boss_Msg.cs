/// <summary>
/// Encodes bossId as an int, then an optional byte block with a short length. Read reads bytes only
/// when that length is positive. Write sends them only if optionalData exists and its length equals
/// optionalSize.
/// </summary>
public class CG_Fight_Year_World_Boss_Msg
{
    public int bossId;
    public short optionalSize;
    public byte[] optionalData;

    public CG_Fight_Year_World_Boss_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        bossId = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(bossId);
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
