using System.Collections.Generic;

/// <summary>
/// A club's place in the world boss ranking as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class BossClubRank
{
	public int rank;
	public string clubName;
	public int hurt;
	public short optionalSize;
	public byte[] optionalData;

	public BossClubRank()
	{
	}

	public void Read(MsgReader reader)
	{
		rank = reader.readInt();
		clubName = reader.readUTF();
		hurt = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(rank);
		writer.writeUTF(clubName);
		writer.writeInt(hurt);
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
