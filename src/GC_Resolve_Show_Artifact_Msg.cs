using System.Collections.Generic;

/// <summary>
/// Reply Resolve_Show_Artifact: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Resolve_Show_Artifact_Msg
{
	public int feedback;
	public int rewardDatas;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Resolve_Show_Artifact_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		rewardDatas = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(rewardDatas);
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
