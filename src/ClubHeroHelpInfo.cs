/*
 * Carries one hero help entry inside messages. Read fills the fields from a MsgReader in a fixed
 * order and Write puts them out in that same order, so the two must change together. A nested
 * HeroAttributeBean and a counted list of HeroEquipInfo records are each handled by their own Read
 * and Write, and an optional byte trailer closes the record.
 */
using System.Collections.Generic;

/// <summary>
/// A ClubHeroHelpInfo record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class ClubHeroHelpInfo
{
	public long rolekey;
	public HeroAttributeBean heroDetailed = new HeroAttributeBean();
	public List<HeroEquipInfo> heroEquipInfoList = new List<HeroEquipInfo>();
	public string roleName = string.Empty;
	public int castleId;
	public int isComplete;
	public int insprieCount;
	public short optionalSize;
	public byte[] optionalData;

	public ClubHeroHelpInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		rolekey = reader.readLong();
		heroDetailed = new HeroAttributeBean();
		heroDetailed.Read(reader);
		// The list is prefixed by an int count; a count of zero or less reads no items.
		int heroEquipInfoList_length = reader.readInt();
		for (int i_heroEquipInfoList = 0; i_heroEquipInfoList < heroEquipInfoList_length; i_heroEquipInfoList++)
		{
			HeroEquipInfo v_heroEquipInfoList = new HeroEquipInfo();
			v_heroEquipInfoList.Read(reader);
			heroEquipInfoList.Add(v_heroEquipInfoList);
		}
		roleName = reader.readUTF();
		castleId = reader.readInt();
		isComplete = reader.readInt();
		insprieCount = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeLong(rolekey);
		heroDetailed.Write(writer);
		// The count goes first so that Read knows how many items follow.
		writer.writeInt(heroEquipInfoList.Count);
		for (int i_heroEquipInfoList = 0; i_heroEquipInfoList < heroEquipInfoList.Count; i_heroEquipInfoList++)
		{
			heroEquipInfoList[i_heroEquipInfoList].Write(writer);
		}
		writer.writeUTF(roleName);
		writer.writeInt(castleId);
		writer.writeInt(isComplete);
		writer.writeInt(insprieCount);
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
