
/**
 * 装备背包中数据
 */

public class EquipBagInfo
{
    /// <summary>
    /// Two longs (key, heroKey) sit among four ints. Read and Write use one order, key, equipId,
    /// lv, heroKey, price, count, and a change in one must be matched in the other.
    /// </summary>
    public long key;  //绑定关系Key
    public int equipId;  //装备配置Id
    public int lv;  //登记
    public long heroKey;  //佩戴的英雄key
    public int price;  //价格
    public int count;
    //region  optional 

    public short optionalSize;
    public byte[] optionalData;

    public EquipBagInfo()
    {
    }

    public void Read(MsgReader reader)
    {
        key = reader.readLong();
        equipId = reader.readInt();
        lv = reader.readInt();
        heroKey = reader.readLong();
        price = reader.readInt();
        // count is the last fixed field, and the optional length follows it directly.
        count = reader.readInt();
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
        writer.writeInt(equipId);
        writer.writeInt(lv);
        writer.writeLong(heroKey);
        writer.writeInt(price);
        writer.writeInt(count);
        //region optional
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
        {
              // Zero is written unless the size is nonzero and equals the array length, e.g. size
              // 3 with a 3-byte array sends 3 and then those bytes.
              writer.writeShort(0);
        }
        else
        {
             writer.writeShort(optionalSize);
             writer.writeBytes(optionalData);
        }
    }
}
