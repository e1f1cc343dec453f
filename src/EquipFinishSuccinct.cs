


/// <summary>
/// Same layout as the current-value record: a long key, four ints, then grade and an opaque byte
/// block. All of these move through the message stream in one order shared by Read and Write.
/// </summary>
public class EquipFinishSuccinct
{
    public long key;
    public int curValue1;
    public int curValue2;
    public int curValue3;
    public int curValue4;
    public int grade;  //随机等级
    //region  optional 

    public short optionalSize;
    public byte[] optionalData;

    public EquipFinishSuccinct()
    {
    }

    public void Read(MsgReader reader)
    {
        key = reader.readLong();
        curValue1 = reader.readInt();
        curValue2 = reader.readInt();
        curValue3 = reader.readInt();
        curValue4 = reader.readInt();
        // grade follows the four values and is read as an int like them, so a swap of positions
        // would go unnoticed.
        grade = reader.readInt();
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
        writer.writeInt(curValue1);
        writer.writeInt(curValue2);
        writer.writeInt(curValue3);
        writer.writeInt(curValue4);
        writer.writeInt(grade);
        //region optional
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
        {
              // A mismatch between size and array sends zero and no bytes.
              writer.writeShort(0);
        }
        else
        {
             writer.writeShort(optionalSize);
             writer.writeBytes(optionalData);
        }
    }
}
