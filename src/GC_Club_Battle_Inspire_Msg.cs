/*
 * Decodes and encodes the Club_Battle_Inspire reply: feedback, a nested ClubHeroInspireInfo, then
 * the length-prefixed optional trailer.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Club_Battle_Inspire: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Club_Battle_Inspire_Msg
{
	public int feedback;
	public ClubHeroInspireInfo clubHeroInspireInfo = new ClubHeroInspireInfo();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Club_Battle_Inspire_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// A new instance on each read leaves any object taken from an earlier decode unchanged.
		clubHeroInspireInfo = new ClubHeroInspireInfo();
		clubHeroInspireInfo.Read(reader);
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		clubHeroInspireInfo.Write(writer);
		// A missing or mismatched trailer goes out as length 0; for example, size 4 with a 3-byte
		// array writes 0 and no bytes.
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
