/// <summary>
/// Encodes page and pageSize as shorts, then an optional byte block whose size is also a short.
/// Read takes bytes only for a positive size. Write sends a zero size instead of the block when
/// optionalData is null or mis-sized.
/// </summary>
public class CG_Get_Club_List_Msg
{
    public short page;
    public short pageSize;
    public short optionalSize;
    public byte[] optionalData;

    public CG_Get_Club_List_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        page = reader.readShort();
        pageSize = reader.readShort();
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
            optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeShort(page);
        writer.writeShort(pageSize);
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
