/*
 * Reads and writes one PVP battle: three single-byte fields, a count-prefixed list of PVPRoundInfo
 * records, then an optional byte block. Each round record carries its own buff list, so decoding a
 * battle goes through the battle, its rounds and their buffs depth-first on one reader.
 */
using System.Collections.Generic;

public class PVPBattleInfo
{
	public byte win;
	public byte heroIndex;
	public byte enemyHeroIndex;
	public List<PVPRoundInfo> roundInfoList = new List<PVPRoundInfo>();
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		this.win = reader.readByte();
		this.heroIndex = reader.readByte();
		this.enemyHeroIndex = reader.readByte();
		
		// This count sets how many rounds are decoded, and each round consumes all of its nested
		// content before the next one starts.
		int roundInfoListSize = reader.readInt();
		for (int i = 0; i < roundInfoListSize; i++) {
			PVPRoundInfo pVPRoundInfo = new PVPRoundInfo();
			pVPRoundInfo.Read(reader);
			this.roundInfoList.Add(pVPRoundInfo);
		}
		this.optionalSize = reader.readShort();
		if (optionalSize > 0) {
			this.optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeByte(this.win);
		writer.writeByte(this.heroIndex);
		writer.writeByte(this.enemyHeroIndex);
		
		int roundInfoListSize = this.roundInfoList.Count;
		writer.writeInt(roundInfoListSize);
		for (int i = 0; i < roundInfoListSize; i ++) {
			this.roundInfoList[i].Write(writer);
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
