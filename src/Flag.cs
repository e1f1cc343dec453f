
/**
 * 联盟旗帜
 */

public class Flag
{
    /// <summary>
    /// Three ints, id, count and statusType, form the fixed part, read and written in this order
    /// before the optional block.
    /// </summary>
    public int id;
    public int count;
    public int statusType;

    //region  optional
    public short optionalSize;
    public byte[] optionalData;

    public Flag()
    {
    }

    public void Read(MsgReader reader)
    {
        id = reader.readInt();
        count = reader.readInt();
        statusType = reader.readInt();

        //region optional
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
               // Bytes are read only for a positive length; otherwise optionalData keeps its
               // previous value.
               optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(id);
        writer.writeInt(count);
        writer.writeInt(statusType);

        //region optional
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
        {
              // Sending the block needs a nonzero size with a matching array.
              writer.writeShort(0);
        }
        else
        {
             writer.writeShort(optionalSize);
             writer.writeBytes(optionalData);
        }
    }
}
