/*
 * Carries club boss state: level, hp, several int counters, a counted list of DonateRank entries,
 * three strings and a rank, in a fixed order that Read and Write share exactly. Any field added or
 * moved must change both methods at the same position, or every later field is read from the wrong
 * bytes.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Get_Club_BossInfo: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Get_Club_BossInfo_Msg
{
	public int feedback;
	public int lv;
	public int hp;
	public int surplustimes;
	public int vipbuytimes;
	public int resetCount;
	public int resetNum;
	public int isReset;
	public List<DonateRank> roleDonateList = new List<DonateRank>();
	public int isCanBattle;
	/// <summary>
	/// Strings start empty rather than null, so a new instance has non-null values to write.
	/// </summary>
	public string name1 = string.Empty;
	public string name2 = string.Empty;
	public string name3 = string.Empty;
	public int rank;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Get_Club_BossInfo_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		lv = reader.readInt();
		hp = reader.readInt();
		surplustimes = reader.readInt();
		vipbuytimes = reader.readInt();
		resetCount = reader.readInt();
		resetNum = reader.readInt();
		isReset = reader.readInt();
		// The donate list sits between the eight leading ints and isCanBattle; its count decides
		// how many DonateRank records are consumed before the flag is read.
		int roleDonateList_length = reader.readInt();
		for (int i_roleDonateList = 0; i_roleDonateList < roleDonateList_length; i_roleDonateList++)
		{
			DonateRank v_roleDonateList;
			v_roleDonateList = new DonateRank();
			v_roleDonateList.Read(reader);
			roleDonateList.Add(v_roleDonateList);
		}
		isCanBattle = reader.readInt();
		name1 = reader.readUTF();
		name2 = reader.readUTF();
		name3 = reader.readUTF();
		rank = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(lv);
		writer.writeInt(hp);
		writer.writeInt(surplustimes);
		writer.writeInt(vipbuytimes);
		writer.writeInt(resetCount);
		writer.writeInt(resetNum);
		writer.writeInt(isReset);
		writer.writeInt(roleDonateList.Count);
		for (int i_roleDonateList = 0; i_roleDonateList < roleDonateList.Count; i_roleDonateList++)
		{
			roleDonateList[i_roleDonateList].Write(writer);
		}
		writer.writeInt(isCanBattle);
		writer.writeUTF(name1);
		writer.writeUTF(name2);
		writer.writeUTF(name3);
		writer.writeInt(rank);
		// Same trailer rule as the other replies: an empty or mismatched trailer becomes a zero
		// short.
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
