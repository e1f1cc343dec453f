using System.Collections.Generic;

/// <summary>
/// The newest open stage of one team type, as it travels inside GC_Show_Open_Level_Msg: openLevel
/// is the 0-based position of that stage among the type's stages in battleOrder; then the
/// optional trailer.
/// </summary>
public class TeamOpenLevelInfo
{
	public int teamType;
	public int openLevel;
	public short optionalSize;
	public byte[] optionalData;

	public TeamOpenLevelInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		teamType = reader.readInt();
		openLevel = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(teamType);
		writer.writeInt(openLevel);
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
