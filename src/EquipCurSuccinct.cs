


/// <summary>
/// Carries one equipment entry's long key, four value ints and a times count, plus an opaque byte
/// block, reading and writing them in the same order on the message stream.
/// </summary>
public class EquipCurSuccinct
{
    public long key;  //装备rolekey
    public int value1;
    public int value2;
    public int value3;
    public int value4;
    public int succinctTimes;
    //region  optional 

    public short optionalSize;
    public byte[] optionalData;

    public EquipCurSuccinct()
    {
    }

    public void Read(MsgReader reader)
    {
        key = reader.readLong();
        // value1 to value4 go out in numeric order; reordering them would swap values on the far
        // side with no error.
        value1 = reader.readInt();
        value2 = reader.readInt();
        value3 = reader.readInt();
        value4 = reader.readInt();
        succinctTimes = reader.readInt();
        //region optional
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
               optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(key);
        writer.writeInt(value1);
        writer.writeInt(value2);
        writer.writeInt(value3);
        writer.writeInt(value4);
        writer.writeInt(succinctTimes);
        //region optional
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
        {
              // Zero is sent if the size doesn't match the array.
              writer.writeShort(0);
        }
        else
        {
             writer.writeShort(optionalSize);
             writer.writeBytes(optionalData);
        }
    }
}
