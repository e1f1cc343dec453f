


/// <summary>
/// Extends RankInfo with a score and two counts. Read and Write let RankInfo handle its own fields
/// first, then score, orange, purple and a short-prefixed byte block, so the base fields lead on
/// the wire.
/// </summary>
public class EquipOrnamentsRankInfo : RankInfo
{
    public int score;  //装备分数总和
    public int orange;  //橙装个数
    public int purple;  //紫装个数
    //region  optional 

    public short optionalSize;
    public byte[] optionalData;

    public EquipOrnamentsRankInfo()
    {
    }

    public void Read(MsgReader reader)
    {
        base.Read(reader);
        // The three ints follow the base fields in this order in both methods.
        score = reader.readInt();
        orange = reader.readInt();
        purple = reader.readInt();
        //region optional
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
               optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        base.Write(writer);
        writer.writeInt(score);
        writer.writeInt(orange);
        writer.writeInt(purple);
        //region optional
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
}
