using System.Collections.Generic;

/// <summary>
/// Reply War_End: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_War_End_Msg
{
	public int feedback;
	public int star;
	public int win;
	public int waveId;
	public int num;
	public RewardsList RewardsList = new RewardsList();
	public int isFast;
	public short optionalSize;
	public byte[] optionalData;

	public GC_War_End_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		star = reader.readInt();
		win = reader.readInt();
		waveId = reader.readInt();
		num = reader.readInt();
		RewardsList = new RewardsList();
		RewardsList.Read(reader);
		isFast = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(star);
		writer.writeInt(win);
		writer.writeInt(waveId);
		writer.writeInt(num);
		RewardsList.Write(writer);
		writer.writeInt(isFast);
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
