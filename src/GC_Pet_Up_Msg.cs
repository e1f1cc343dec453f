/// <summary>
/// Pet upgrade reply codec: seven ints (feedback, type, crit, id, full and the two wish counters),
/// then the long fight value and the optional trailer. Read and Write share one field order, so the
/// long sits between nowWishNum and the trailer on both sides.
/// </summary>
public class GC_Pet_Up_Msg
{
	public int feedback;//0强化成功,1无此物品，2此宠物还没有解锁, 3定向强化数量不对 4已经到达满级
	public int type;//0按物品,1按材料
	public int crit;
	public int id;
	public int full;
	//神兽许愿增量
	public int wishNum;
	//神兽当前许愿值
	public int nowWishNum;
	//战力
	public long fight;

	public short optionalSize;
	public byte[] optionalData;
	public void Read (MsgReader reader)
	{
		feedback = reader.readInt();
		type = reader.readInt();
		crit = reader.readInt();
		id = reader.readInt();
		full = reader.readInt();
		wishNum = reader.readInt();
		nowWishNum = reader.readInt();
		// fight is the only long here; reading it with readInt would shift every field after it.
		fight = reader.readLong();
 
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeInt (feedback);
		writer.writeInt (type);
		writer.writeInt (crit);
		writer.writeInt (id);
		writer.writeInt (full);
		writer.writeInt (wishNum);
		writer.writeInt (nowWishNum);
		writer.writeLong (fight);
 
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
