/// <summary>
/// Serializes a heroId followed by a nested RewardData and an optional byte block; the nested
/// record reads and writes its own fields through the same reader or writer.
/// </summary>
public class NewLimitRecruitHeroBean
{
	public int heroId;
	/// <summary>
	/// Created along with the instance so that Read can fill it in place.
	/// </summary>
	public RewardData heroGiftReward = new RewardData();
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		this.heroId = reader.readInt();
		this.heroGiftReward.Read(reader);
		this.optionalSize = reader.readShort();
		if (optionalSize > 0) {
			this.optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.heroId);
		this.heroGiftReward.Write(writer);
		
		if (this.optionalSize == 0 || this.optionalData == null || 
					 this.optionalData.Length != this.optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
