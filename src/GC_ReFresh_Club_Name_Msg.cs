using System.Collections.Generic;

/// <summary>
/// Reply ReFresh_Club_Name: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_ReFresh_Club_Name_Msg
{
	public int feedback;
	public string clubName = string.Empty;
	public int clubFlag;
	public short optionalSize;
	public byte[] optionalData;

	public GC_ReFresh_Club_Name_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		clubName = reader.readUTF();
		clubFlag = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeUTF(clubName);
		writer.writeInt(clubFlag);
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
