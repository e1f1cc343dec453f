using System.Collections.Generic;

/// <summary>
/// Reply Club_Battle_HeroIn: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Club_Battle_HeroIn_Msg
{
	public int feedback;
	public int castleId;
	public int clubWaveType;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Club_Battle_HeroIn_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		castleId = reader.readInt();
		clubWaveType = reader.readInt();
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
		writer.writeInt(clubWaveType);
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
