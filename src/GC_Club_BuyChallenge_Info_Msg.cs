using System.Collections.Generic;

/// <summary>
/// Reply Club_BuyChallenge_Info: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Club_BuyChallenge_Info_Msg
{
	public int feedback;
	public int castleId;
	public int challenge;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Club_BuyChallenge_Info_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		castleId = reader.readInt();
		challenge = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(castleId);
		writer.writeInt(challenge);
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
