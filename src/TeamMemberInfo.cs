/*
 * Reads and writes one team member on the message stream. Read takes the fields from a MsgReader
 * in the same order Write puts them on a MsgWriter, so the two methods must change together or the
 * stream misaligns. The hero list goes as an int count followed by each HeroAttributeBean's own
 * encoding.
 */
using System.Collections.Generic;

/// <summary>
/// A TeamMemberInfo record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class TeamMemberInfo
{
	public int header;
	public int serverId;
	public int userId;
	public string name = string.Empty;
	public int image;
	public int vipLevel;
	public List<HeroAttributeBean> heroList = new List<HeroAttributeBean>();
	public short optionalSize;
	public byte[] optionalData;

	public TeamMemberInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		header = reader.readInt();
		serverId = reader.readInt();
		userId = reader.readInt();
		name = reader.readUTF();
		image = reader.readInt();
		vipLevel = reader.readInt();
		int heroList_length = reader.readInt();
		// Entries are appended to whatever heroList already holds, and a count of zero or less
		// reads none.
		for (int i_heroList = 0; i_heroList < heroList_length; i_heroList++)
		{
			HeroAttributeBean v_heroList = new HeroAttributeBean();
			v_heroList.Read(reader);
			heroList.Add(v_heroList);
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(header);
		writer.writeInt(serverId);
		writer.writeInt(userId);
		writer.writeUTF(name);
		writer.writeInt(image);
		writer.writeInt(vipLevel);
		writer.writeInt(heroList.Count);
		for (int i_heroList = 0; i_heroList < heroList.Count; i_heroList++)
		{
			heroList[i_heroList].Write(writer);
		}
		// A trailer is written only when the size and the data agree: optionalSize 4 with a 3-byte
		// array writes a size of 0 and no bytes.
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
