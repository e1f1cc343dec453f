/// <summary>
/// Holds only an optional byte block with a short size. Write emits zero unless optionalSize is
/// nonzero and equals optionalData's length.
/// </summary>
public class CG_Get_CrrBoss_Msg
{
    public short optionalSize;
    public byte[] optionalData;

    public CG_Get_CrrBoss_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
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
