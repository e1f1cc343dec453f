/// <summary>
/// Carries waveId as an int, then an optional byte block. Read takes bytes only for a positive
/// size. Write emits the block only when the array exists and its length equals optionalSize, and
/// otherwise writes zero.
/// </summary>
public class CG_GetInto_Fight_Scene_Msg
{
    public int waveId;
    public short optionalSize;
    public byte[] optionalData;

    public CG_GetInto_Fight_Scene_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        waveId = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(waveId);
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
