/// <summary>
/// Sends boxIndex and hp as ints, then an optional byte block, and Read and Write keep this field
/// order in step. Write outputs the block only when optionalSize is nonzero and equals
/// optionalData's length.
/// </summary>
public class CG_Elisitcopy_finish_Msg
{
    public int boxIndex;
    public int hp;
    public short optionalSize;
    public byte[] optionalData;

    public CG_Elisitcopy_finish_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        boxIndex = reader.readInt();
        hp = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(boxIndex);
        writer.writeInt(hp);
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
