/*
 * Holds one member's fight detail: name, position, petId and a long Uid, then a counted list of
 * ClubFightCityHeroInfo records, then level, Battle and the VIP display fields. Read and Write
 * share that order, and each hero record carries its own trailer inside the list.
 */
using System.Collections.Generic;

/// <summary>
/// A ClubFightMemberDetailInfo record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class ClubFightMemberDetailInfo
{
	public string Name = string.Empty;
	public int position;
	public int petId;
	public long Uid;
	public List<ClubFightCityHeroInfo> heroList = new List<ClubFightCityHeroInfo>();
	public int vipLv;
	public int lv;
	public int Battle;
	public int showBuleVipLevel;
	public int showBuleVipState;
	public int showYellowVipLevel;
	public int showYellowVipState;
	public short optionalSize;
	public byte[] optionalData;

	public ClubFightMemberDetailInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		Name = reader.readUTF();
		position = reader.readInt();
		petId = reader.readInt();
		Uid = reader.readLong();
		// The list is sent as an int count followed by that many hero records, so a zero or
		// negative count reads none. Read adds to heroList without clearing it, so an instance
		// read twice holds both batches.
		int heroList_length = reader.readInt();
		for (int i_heroList = 0; i_heroList < heroList_length; i_heroList++)
		{
			ClubFightCityHeroInfo v_heroList;
			v_heroList = new ClubFightCityHeroInfo();
			v_heroList.Read(reader);
			heroList.Add(v_heroList);
		}
		vipLv = reader.readInt();
		lv = reader.readInt();
		Battle = reader.readInt();
		showBuleVipLevel = reader.readInt();
		showBuleVipState = reader.readInt();
		showYellowVipLevel = reader.readInt();
		showYellowVipState = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeUTF(Name);
		writer.writeInt(position);
		writer.writeInt(petId);
		writer.writeLong(Uid);
		// Write sends heroList.Count and then the heroes in list order, matching the
		// count-then-items layout that Read expects.
		writer.writeInt(heroList.Count);
		for (int i_heroList = 0; i_heroList < heroList.Count; i_heroList++)
		{
			heroList[i_heroList].Write(writer);
		}
		writer.writeInt(vipLv);
		writer.writeInt(lv);
		writer.writeInt(Battle);
		writer.writeInt(showBuleVipLevel);
		writer.writeInt(showBuleVipState);
		writer.writeInt(showYellowVipLevel);
		writer.writeInt(showYellowVipState);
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
