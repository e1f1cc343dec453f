


/// <summary>
/// Pairs an int group number with a long count and an opaque byte block, reading and writing them
/// in the same fixed order on the message stream.
/// </summary>
public class ContestTeamGroup
{
    public int teamGroup;
    public long teamGroupCount;
    //region  optional 

    public short optionalSize;
    public byte[] optionalData;

    public ContestTeamGroup()
    {
    }

    public void Read(MsgReader reader)
    {
        teamGroup = reader.readInt();
        teamGroupCount = reader.readLong();
        //region optional
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
               optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(teamGroup);
        writer.writeLong(teamGroupCount);
        //region optional
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
        {
              writer.writeShort(0);
        }
        else
        {
             writer.writeShort(optionalSize);
             // Bytes are written only after their matching length, mirroring Read's readShort then
             // readBytes.
             writer.writeBytes(optionalData);
        }
    }
}
