/*
 * Reads and writes one PVP round: attackType, a short round number, attackHeroIndex, attackCount,
 * then for each side a one-byte mp followed by damage, cure and max hp longs, then skillId, a
 * count-prefixed PVPBuffInfo list and an optional byte block. Field widths vary between byte,
 * short, int and long, so each Write call must use the same width as the matching read call, or
 * every following value shifts.
 */
using System.Collections.Generic;

public class PVPRoundInfo
{
	public byte attackType;
	public short round;
	public byte attackHeroIndex;
	public byte attackCount;
	public byte mymp;
	public long myDamagehp;
	public long myCurehp;
	public long mymaxhp;
	public byte enemymp;
	public long enemyDamagehp;
	public long enemyCurehp;
	public long enemymaxhp;
	public int skillId;
	public List<PVPBuffInfo> buffList = new List<PVPBuffInfo>();
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		this.attackType = reader.readByte();
		this.round = reader.readShort();
		this.attackHeroIndex = reader.readByte();
		this.attackCount = reader.readByte();
		this.mymp = reader.readByte();
		this.myDamagehp = reader.readLong();
		this.myCurehp = reader.readLong();
		this.mymaxhp = reader.readLong();
		this.enemymp = reader.readByte();
		this.enemyDamagehp = reader.readLong();
		this.enemyCurehp = reader.readLong();
		this.enemymaxhp = reader.readLong();
		this.skillId = reader.readInt();
		
		// Each counted buff reads its own fields and optional block before the next begins, and a
		// count of zero or less leaves buffList as it was.
		int buffListSize = reader.readInt();
		for (int i = 0; i < buffListSize; i++) {
			PVPBuffInfo pVPBuffInfo = new PVPBuffInfo();
			pVPBuffInfo.Read(reader);
			this.buffList.Add(pVPBuffInfo);
		}
		this.optionalSize = reader.readShort();
		if (optionalSize > 0) {
			this.optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeByte(this.attackType);
		writer.writeShort(this.round);
		writer.writeByte(this.attackHeroIndex);
		writer.writeByte(this.attackCount);
		writer.writeByte(this.mymp);
		writer.writeLong(this.myDamagehp);
		writer.writeLong(this.myCurehp);
		writer.writeLong(this.mymaxhp);
		writer.writeByte(this.enemymp);
		writer.writeLong(this.enemyDamagehp);
		writer.writeLong(this.enemyCurehp);
		writer.writeLong(this.enemymaxhp);
		writer.writeInt(this.skillId);
		
		// The count is taken from the list itself, so the prefix always matches the number of
		// buffs written.
		int buffListSize = this.buffList.Count;
		writer.writeInt(buffListSize);
		for (int i = 0; i < buffListSize; i ++) {
			this.buffList[i].Write(writer);
		}
		
		if (this.optionalSize == 0 || this.optionalData == null || 
					 this.optionalData.Length != this.optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
