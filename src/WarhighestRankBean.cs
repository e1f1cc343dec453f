using System.Collections.Generic;

/// <summary>
/// A war-highest ranking entry as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class WarhighestRankBean
{
	public int rank;
	public string name;
	public int score;
	public short optionalSize;
	public byte[] optionalData;

	public WarhighestRankBean()
	{
	}

	public void Read(MsgReader reader)
	{
		rank = reader.readInt();
		name = reader.readUTF();
		score = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(rank);
		writer.writeUTF(name);
		writer.writeInt(score);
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
