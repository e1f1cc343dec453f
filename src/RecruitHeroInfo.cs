/*
 * Carries one recruited hero across the wire, with a nested RewardData for heroGift between heroId
 * and isNew. Read and Write keep the same field order, and both end with a short size followed by
 * that many optional bytes.
 */
using System.Collections.Generic;

/// <summary>
/// A RecruitHeroInfo record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class RecruitHeroInfo
{
	public int isFragment;
	public int heroId;
	public RewardData heroGift = new RewardData();
	public int isNew;
	public int curContribute;
	public short optionalSize;
	public byte[] optionalData;

	public RecruitHeroInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		isFragment = reader.readInt();
		heroId = reader.readInt();
		// A new RewardData replaces the old one before reading, so no field or trailer of an
		// earlier heroGift survives.
		heroGift = new RewardData();
		heroGift.Read(reader);
		isNew = reader.readInt();
		curContribute = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(isFragment);
		writer.writeInt(heroId);
		heroGift.Write(writer);
		writer.writeInt(isNew);
		writer.writeInt(curContribute);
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
