


/// <summary>
/// Extends RankInfo with a kill count. Read and Write first run RankInfo's own field handling, then
/// the int count, then a short-prefixed byte block, so the base fields lead on the wire.
/// </summary>
public class ElisitcopyKillBossRankInfo : RankInfo
{
    public int killBossCount;  //0.累计击杀boss数量
    //region  optional 

    public short optionalSize;
    public byte[] optionalData;

    public ElisitcopyKillBossRankInfo()
    {
    }

    public void Read(MsgReader reader)
    {
        base.Read(reader);
        killBossCount = reader.readInt();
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
        writer.writeInt(killBossCount);
        //region optional
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
        {
              // A mismatched size and array send zero instead.
              writer.writeShort(0);
        }
        else
        {
             writer.writeShort(optionalSize);
             writer.writeBytes(optionalData);
        }
    }
}
