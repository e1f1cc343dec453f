using System.Collections.Generic;

/// <summary>
/// A club's place in the dice ranking as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class ClubDiceRankBean
{
	public int rank;
	public int clubId;
	public string clubName;
	public int clubImageCount;
	public short optionalSize;
	public byte[] optionalData;

	public ClubDiceRankBean()
	{
	}

	public void Read(MsgReader reader)
	{
		rank = reader.readInt();
		clubId = reader.readInt();
		clubName = reader.readUTF();
		clubImageCount = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(rank);
		writer.writeInt(clubId);
		writer.writeUTF(clubName);
		writer.writeInt(clubImageCount);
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
