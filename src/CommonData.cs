


/// <summary>
/// Carries two ints and an opaque trailing byte block across the message stream. Read and Write
/// visit id, value1, then a short length and its bytes in the same order, so a change to one method
/// needs the matching change in the other.
/// </summary>
public class CommonData
{
    public int id;  //逻辑id（stationlevel）
    public int value1;  //购买次数

                        //region  optional 

    public short optionalSize;
    public byte[] optionalData;

    public CommonData()
    {
    }

    public void Read(MsgReader reader)
    {
        id = reader.readInt();
        value1 = reader.readInt();
        //region optional
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
               optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(id);
        writer.writeInt(value1);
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
