/// <summary>
/// Serializes chapterId and rewardId as two ints, then a short optionalSize with that many bytes
/// when it is positive. Write checks the size against optionalData's length first, so a mismatch
/// such as size 5 with 3 bytes becomes a zero size.
/// </summary>
public class CG_EliteWar_getReward_Msg
{
    public int chapterId;
    public int rewardId;
    public short optionalSize;
    public byte[] optionalData;

    public CG_EliteWar_getReward_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        chapterId = reader.readInt();
        rewardId = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(chapterId);
        writer.writeInt(rewardId);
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
