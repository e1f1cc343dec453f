/// <summary>
/// Serializes three ints, activityId, conditionId and count, in that order, followed by an optional
/// byte block. Read fetches bytes only for a positive size. Write replaces the block with a zero
/// size when optionalSize is 0, when optionalData is null, or when the lengths differ.
/// </summary>
public class CG_Get_ActivityReward_Msg
{
    public int activityId;
    public int conditionId;
    public int count;
    public short optionalSize;
    public byte[] optionalData;

    public CG_Get_ActivityReward_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        activityId = reader.readInt();
        conditionId = reader.readInt();
        count = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(activityId);
        writer.writeInt(conditionId);
        writer.writeInt(count);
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
