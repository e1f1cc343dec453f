/*
 * Reads and writes, in matching order, a feedback int, one nested match record, an int-counted
 * list of fight entries and an optional tail with a short length prefix.
 */
using System.Collections.Generic;

public class GC_Club_Fight_Info_Msg
{
	public int feedback;

	public short optionalSize;

	public byte[] optionalData;

	public MatchInfo matchInfos = new MatchInfo();

	public List<FightInfo> fightInfo = new List<FightInfo>();

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// The nested record reads itself from the shared reader at this point, so it must stay
		// between feedback and the list count.
		matchInfos.Read(reader);
		int listCount = reader.readInt();
		for (int i = 0; i < listCount; i++)
		{
			FightInfo fightInfo = new FightInfo();
			fightInfo.Read(reader);
			this.fightInfo.Add(fightInfo);
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		matchInfos.Write(writer);
		int count = fightInfo.Count;
		writer.writeInt(count);
		for (int i = 0; i < count; i++)
		{
			fightInfo[i].Write(writer);
		}
		// A size of zero, a null array or a length mismatch all write a zero short, and the
		// receiver then reads no tail.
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
