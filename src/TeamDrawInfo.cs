using System.Collections.Generic;

/// <summary>
/// One draw card of a team fight result, as it travels inside GC_Fight_Result_Msg: the gift box
/// on the card and who took it (serverId 0 while nobody has), then the optional trailer.
/// </summary>
public class TeamDrawInfo
{
	public int boxId;
	public int serverId;
	public long userId;
	public string name = string.Empty;
	public short optionalSize;
	public byte[] optionalData;

	public TeamDrawInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		boxId = reader.readInt();
		serverId = reader.readInt();
		userId = reader.readLong();
		name = reader.readUTF();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(boxId);
		writer.writeInt(serverId);
		writer.writeLong(userId);
		writer.writeUTF(name);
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
