
/**
* 联盟献祭排行
*/

public class DonateRank
{
    /// <summary>
    /// A long role key and a string name make up the whole payload before the optional block, read
    /// and written in this order.
    /// </summary>
    public long rolekey;  //角色ID
    public string nickname;  //角色名
                             //region  optional 

    public short optionalSize;
    public byte[] optionalData;

    public DonateRank()
    {
    }

    public void Read(MsgReader reader)
    {
        rolekey = reader.readLong();
        nickname = reader.readUTF();
        //region optional
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
               // optionalData is set only when the read length is positive, so a new instance
               // keeps null when the length is zero.
               optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(rolekey);
        writer.writeUTF(nickname);
        //region optional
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
}
