/*
 * Decodes and encodes a feedback code followed by a counted list of BossInfo records, with Read
 * and Write walking the same field order.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Get_BossList: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Get_BossList_Msg
{
	public int feedback;
	public List<BossInfo> bossList = new List<BossInfo>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Get_BossList_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// Entries are appended to the list this instance already holds, so a fresh instance ends
		// up with exactly the count read here.
		int bossList_length = reader.readInt();
		for (int i_bossList = 0; i_bossList < bossList_length; i_bossList++)
		{
			BossInfo v_bossList;
			v_bossList = new BossInfo();
			v_bossList.Read(reader);
			bossList.Add(v_bossList);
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
		writer.writeInt(bossList.Count);
		for (int i_bossList = 0; i_bossList < bossList.Count; i_bossList++)
		{
			bossList[i_bossList].Write(writer);
		}
		// A size of 3 with a 4-byte array fails the length check and writes a zero short with no
		// bytes.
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
