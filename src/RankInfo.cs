/*
 * Holds one ranking entry and moves it to and from the wire. Read fills the fields from a
 * MsgReader, and Write puts them out in the same order, so a record written by Write reads back
 * field for field. Unlike the other records, it ends with the last VIP state and carries no
 * optional trailer.
 */
using System.Collections.Generic;

/// <summary>
/// The common head of the ranking records: its fields in wire order; each derived record reads it first and then its own fields and trailer.
/// </summary>
public class RankInfo
{
	public int rank;
	public string name = string.Empty;
	public int lv;
	public int star;
	public int image;
	public long fightPower;
	public long roleKey;
	public List<int> rankInfoList = new List<int>();
	public string clubFlag = string.Empty;
	public int vip;
	public int showBuleVipLevel;
	public int showBuleVipState;
	public int showYellowVipLevel;
	public int showYellowVipState;

	public void Read(MsgReader reader)
	{
		rank = reader.readInt();
		name = reader.readUTF();
		lv = reader.readInt();
		star = reader.readInt();
		image = reader.readInt();
		fightPower = reader.readLong();
		roleKey = reader.readLong();
		// The list is sent as an int count followed by that many ints: a count of 3 means three
		// more readInt calls, and a count of 0 or below reads nothing.
		int rankInfoList_length = reader.readInt();
		for (int i_rankInfoList = 0; i_rankInfoList < rankInfoList_length; i_rankInfoList++)
		{
			int v_rankInfoList = default(int);
			v_rankInfoList = reader.readInt();
			// Values are appended to whatever rankInfoList already holds, so reading into a fresh
			// instance yields exactly the sent entries.
			rankInfoList.Add(v_rankInfoList);
		}
		clubFlag = reader.readUTF();
		vip = reader.readInt();
		showBuleVipLevel = reader.readInt();
		showBuleVipState = reader.readInt();
		showYellowVipLevel = reader.readInt();
		showYellowVipState = reader.readInt();
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(rank);
		writer.writeUTF(name);
		writer.writeInt(lv);
		writer.writeInt(star);
		writer.writeInt(image);
		writer.writeLong(fightPower);
		writer.writeLong(roleKey);
		writer.writeInt(rankInfoList.Count);
		for (int i_rankInfoList = 0; i_rankInfoList < rankInfoList.Count; i_rankInfoList++)
		{
			writer.writeInt(rankInfoList[i_rankInfoList]);
		}
		writer.writeUTF(clubFlag);
		writer.writeInt(vip);
		writer.writeInt(showBuleVipLevel);
		writer.writeInt(showBuleVipState);
		writer.writeInt(showYellowVipLevel);
		writer.writeInt(showYellowVipState);
	}
}
