using System.Collections.Generic;

/// <summary>
/// A war-highest level of the week as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class WarhighestBean
{
	public int levelId;
	public int bossId;
	public int heroId;
	public int gameMode;
	public int isOpen;
	public int levelScore;
	public short optionalSize;
	public byte[] optionalData;

	public WarhighestBean()
	{
	}

	public void Read(MsgReader reader)
	{
		levelId = reader.readInt();
		bossId = reader.readInt();
		heroId = reader.readInt();
		gameMode = reader.readInt();
		isOpen = reader.readInt();
		levelScore = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(levelId);
		writer.writeInt(bossId);
		writer.writeInt(heroId);
		writer.writeInt(gameMode);
		writer.writeInt(isOpen);
		writer.writeInt(levelScore);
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
