/// <summary>
/// Serializes lv and isfirst as two ints, then an optional byte block, and Read and Write use the
/// same field order. Write sends the block only when optionalSize is nonzero and equals
/// optionalData's length, and otherwise sends zero.
/// </summary>
public class CG_Get_ClubBoss_Lv_Reward_Msg
{
    public int lv;
    public int isfirst;
    public short optionalSize;
    public byte[] optionalData;

    public CG_Get_ClubBoss_Lv_Reward_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        lv = reader.readInt();
        isfirst = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(lv);
        writer.writeInt(isfirst);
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
