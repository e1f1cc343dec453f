
/**
 * 战斗信息
 */

public class FightInfo
{
    /// <summary>
    /// Fields split into two sides. First come cludId, uid, name, lv, vipLv and fightPower, then
    /// uuid, uName, uVipLv, uLv, UFightPower and four display ints, then star, result, time and
    /// reportId. Read and Write follow exactly this order.
    /// </summary>
    public int cludId;  //联盟Id
    public long uid;  //角色id
    public string name;  //玩家名字
    public int lv;  //等级
    /// <summary>
    /// vipLv and uVipLv are single bytes among ints and longs, so changing their type shifts every
    /// later field.
    /// </summary>
    public byte vipLv;  //vip等级
    public long fightPower;  //战力
    public long uuid;  //角色id
    public string uName;  //玩家名字
    public byte uVipLv;  //vip等级
    public int uLv;  //等级
    public long UFightPower;  //战力
    public int uShowBuleVipState;
    public int uShowBuleVipLevel;
    public int uShowYellowVipState;
    public int uShowYellowVipLevel;
    public byte star;  //星级
    public byte result;  //结果 1胜 2负
    public long time;  //时间
    public long reportId;
    //region  optional 

    public short optionalSize;
    public byte[] optionalData;

    public FightInfo()
    {
    }

    public void Read(MsgReader reader)
    {
        cludId = reader.readInt();
        uid = reader.readLong();
        name = reader.readUTF();
        lv = reader.readInt();
        vipLv = reader.readByte();
        fightPower = reader.readLong();
        uuid = reader.readLong();
        uName = reader.readUTF();
        // On the second side the byte vip level comes before the int level, the reverse of the
        // first side's lv then vipLv. The two groups can't be handled by one shared routine
        // without changing the wire order.
        uVipLv = reader.readByte();
        uLv = reader.readInt();
        UFightPower = reader.readLong();
        uShowBuleVipState = reader.readInt();
        uShowBuleVipLevel = reader.readInt();
        uShowYellowVipState = reader.readInt();
        uShowYellowVipLevel = reader.readInt();
        // star and result are single bytes read back to back.
        star = reader.readByte();
        result = reader.readByte();
        time = reader.readLong();
        reportId = reader.readLong();
        //region optional
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
               optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(cludId);
        writer.writeLong(uid);
        writer.writeUTF(name);
        writer.writeInt(lv);
        writer.writeByte(vipLv);
        writer.writeLong(fightPower);
        writer.writeLong(uuid);
        writer.writeUTF(uName);
        writer.writeByte(uVipLv);
        writer.writeInt(uLv);
        writer.writeLong(UFightPower);
        writer.writeInt(uShowBuleVipState);
        writer.writeInt(uShowBuleVipLevel);
        writer.writeInt(uShowYellowVipState);
        writer.writeInt(uShowYellowVipLevel);
        writer.writeByte(star);
        writer.writeByte(result);
        writer.writeLong(time);
        writer.writeLong(reportId);
        //region optional
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
        {
              // Zero is written when size and array disagree, e.g. optionalSize 2 with a null
              // array.
              writer.writeShort(0);
        }
        else
        {
             writer.writeShort(optionalSize);
             writer.writeBytes(optionalData);
        }
    }
}
