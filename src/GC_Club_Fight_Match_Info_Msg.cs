/*
 * Encodes a feedback int, a club name string, an int-counted list of match records and an optional
 * byte tail. Read and Write must keep this field order identical.
 */
using System.Collections.Generic;

public class GC_Club_Fight_Match_Info_Msg
{
	public int feedback;

	public string clubName;

	public short optionalSize;

	public byte[] optionalData;

	public List<MatchInfo> matchInfos = new List<MatchInfo>();

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// The name comes before the list count. Moving it would shift every field after it.
		clubName = reader.readUTF();
		int listCount = reader.readInt();
		for (int i = 0; i < listCount; i++)
		{
			MatchInfo matchInfo = new MatchInfo();
			matchInfo.Read(reader);
			matchInfos.Add(matchInfo);
		}
		// A zero or negative length skips the byte read, leaving optionalData as it was (null on a
		// fresh object).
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
		int count = matchInfos.Count;
		writer.writeInt(count);
		for (int i = 0; i < count; i++)
		{
			matchInfos[i].Write(writer);
		}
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
