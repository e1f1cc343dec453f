/*
 * Reads and writes one arena opponent. On the wire come a count-prefixed list of ArenaHeroInfo,
 * three strings via readUTF between level and power fields, vip level and image, a RolePet record,
 * the role key, the worship count, four vip display ints, the rank and the trailer. Nested records
 * read and write themselves in place, so the full byte layout is this order with theirs inlined.
 */
using System.Collections.Generic;

/// <summary>
/// A ArenaInfo record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class ArenaInfo
{
	public List<ArenaHeroInfo> arenaHeroList = new List<ArenaHeroInfo>();
	/// <summary>
	/// Strings start as empty rather than null, so an object that was never read writes empty
	/// strings.
	/// </summary>
	public string name = string.Empty;
	public string clubFlag = string.Empty;
	public int lv;
	public long fightPower;
	public string clubName = string.Empty;
	public int vipLevel;
	public int image;
	public RolePet godBeast = new RolePet();
	public long roleKey;
	public int worshipNum;
	public int showBuleVipLevel;
	public int showBuleVipState;
	public int showYellowVipLevel;
	public int showYellowVipState;
	public int rank;
	public short optionalSize;
	public byte[] optionalData;

	public ArenaInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		// The hero list comes first; each ArenaHeroInfo reads its own fields, skins and trailer
		// before the next one begins.
		int arenaHeroList_length = reader.readInt();
		for (int i_arenaHeroList = 0; i_arenaHeroList < arenaHeroList_length; i_arenaHeroList++)
		{
			ArenaHeroInfo v_arenaHeroList;
			v_arenaHeroList = new ArenaHeroInfo();
			v_arenaHeroList.Read(reader);
			arenaHeroList.Add(v_arenaHeroList);
		}
		name = reader.readUTF();
		clubFlag = reader.readUTF();
		lv = reader.readInt();
		fightPower = reader.readLong();
		clubName = reader.readUTF();
		vipLevel = reader.readInt();
		image = reader.readInt();
		// godBeast is replaced before reading, so the pet comes only from this message and not
		// from the instance made by the field initializer.
		godBeast = new RolePet();
		godBeast.Read(reader);
		roleKey = reader.readLong();
		worshipNum = reader.readInt();
		showBuleVipLevel = reader.readInt();
		showBuleVipState = reader.readInt();
		showYellowVipLevel = reader.readInt();
		showYellowVipState = reader.readInt();
		rank = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(arenaHeroList.Count);
		for (int i_arenaHeroList = 0; i_arenaHeroList < arenaHeroList.Count; i_arenaHeroList++)
		{
			arenaHeroList[i_arenaHeroList].Write(writer);
		}
		writer.writeUTF(name);
		writer.writeUTF(clubFlag);
		writer.writeInt(lv);
		writer.writeLong(fightPower);
		writer.writeUTF(clubName);
		writer.writeInt(vipLevel);
		writer.writeInt(image);
		godBeast.Write(writer);
		writer.writeLong(roleKey);
		writer.writeInt(worshipNum);
		writer.writeInt(showBuleVipLevel);
		writer.writeInt(showBuleVipState);
		writer.writeInt(showYellowVipLevel);
		writer.writeInt(showYellowVipState);
		writer.writeInt(rank);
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
