


/// <summary>
/// Holds one bet (a long uid and two ints) plus an opaque byte block, read from and written to the
/// message stream in the same fixed order. ContestRoleInfo reads and writes a list of these.
/// </summary>
public class ContestBetting
{
    public long bettingUid;
    public int bettype;
    public int bettingCount;
    //region  optional 

    public short optionalSize;
    public byte[] optionalData;

    public ContestBetting()
    {
    }

    public void Read(MsgReader reader)
    {
        bettingUid = reader.readLong();
        bettype = reader.readInt();
        bettingCount = reader.readInt();
        //region optional
        optionalSize = reader.readShort();
        // Only a positive length reads bytes; zero or negative leaves optionalData untouched.
        if (optionalSize > 0)
        {
               optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(bettingUid);
        writer.writeInt(bettype);
        writer.writeInt(bettingCount);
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
