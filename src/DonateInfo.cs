


/// <summary>
/// Describes one donation: chip id and amount, an int time, two names and two long uids, plus an
/// opaque byte block. All of these move through the message stream in one fixed order shared by
/// Read and Write.
/// </summary>
public class DonateInfo
{
    public int chipId;
    public int chipNum;
    public int donateTime;
    public string donateName;
    public string requestName;
    public long donatelUid;
    public long requestUid;

    //region  optional
    public short optionalSize;
    public byte[] optionalData;

    public DonateInfo()
    {
    }

    public void Read(MsgReader reader)
    {
        chipId = reader.readInt();
        chipNum = reader.readInt();
        donateTime = reader.readInt();
        // Names are read with readUTF between the int and long fields, and Write must emit them at
        // the same spot.
        donateName = reader.readUTF();
        requestName = reader.readUTF();
        donatelUid = reader.readLong();
        requestUid = reader.readLong();

        //region optional
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
               optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(chipId);
        writer.writeInt(chipNum);
        writer.writeInt(donateTime);
        writer.writeUTF(donateName);
        writer.writeUTF(requestName);
        writer.writeLong(donatelUid);
        writer.writeLong(requestUid);

        //region optional
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
        {
              // A zero length is sent whenever the stored size doesn't match a non-null array.
              writer.writeShort(0);
        }
        else
        {
             writer.writeShort(optionalSize);
             writer.writeBytes(optionalData);
        }
    }
}
