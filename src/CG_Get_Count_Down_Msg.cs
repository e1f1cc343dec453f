/// <summary>
/// Carries countDownType as an int, then an optional byte block. Read reads bytes only for a
/// positive size. With optionalSize 3 and a null array, Write sends a zero size and no bytes.
/// </summary>
public class CG_Get_Count_Down_Msg
{
    public int countDownType;
    public short optionalSize;
    public byte[] optionalData;

    public CG_Get_Count_Down_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        countDownType = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(countDownType);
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
