/*
 * Reads and writes one reply as an int feedback code, two UTF strings and a short-prefixed trailer
 * of raw bytes, with Read and Write visiting the fields in the same order.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Club_Battle_FirstKill: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Club_Battle_FirstKill_Msg
{
	public int feedback;
	public string clubName = string.Empty;
	public string clubLordName = string.Empty;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Club_Battle_FirstKill_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		clubName = reader.readUTF();
		clubLordName = reader.readUTF();
		optionalSize = reader.readShort();
		// A size of zero or less reads no bytes and leaves optionalData as it was, which is null
		// on a new instance.
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeUTF(clubName);
		writer.writeUTF(clubLordName);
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
