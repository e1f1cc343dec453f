/// <summary>
/// Serializes stage and round as two ints, followed by an optional byte block. Read fetches bytes
/// only for a positive size. Write substitutes a zero size when optionalSize is 0, when the array
/// is null, or when their lengths disagree.
/// </summary>
public class CG_Get_ContestReward_Msg
{
    public int stage;
    public int round;
    public short optionalSize;
    public byte[] optionalData;

    public CG_Get_ContestReward_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        stage = reader.readInt();
        round = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(stage);
        writer.writeInt(round);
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
