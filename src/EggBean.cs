
/**
 * 扭蛋物品id
 */

public class EggBean
{
    /// <summary>
    /// Five ints make up the fixed part, read and written as id, itemType, itemId, itemNum, seat;
    /// both sides must keep this order.
    /// </summary>
    public int id;  //eggId
    public int itemType;  //类型
    public int itemId;  //物品id
    public int itemNum;  //物品数量
    public int seat;  //位置
                      //region  optional 

    public short optionalSize;
    public byte[] optionalData;

    public EggBean()
    {
    }

    public void Read(MsgReader reader)
    {
        id = reader.readInt();
        itemType = reader.readInt();
        itemId = reader.readInt();
        itemNum = reader.readInt();
        seat = reader.readInt();
        //region optional
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
               // A positive length reads exactly that many bytes, while a zero or negative one
               // reads nothing more, so the stream stays at the next record.
               optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(id);
        writer.writeInt(itemType);
        writer.writeInt(itemId);
        writer.writeInt(itemNum);
        writer.writeInt(seat);
        //region optional
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
        {
              // Zero is sent when the size and array disagree.
              writer.writeShort(0);
        }
        else
        {
             writer.writeShort(optionalSize);
             writer.writeBytes(optionalData);
        }
    }
}
