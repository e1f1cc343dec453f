/*
 * Holds one hero of a club-fight city as six ints in a fixed order, then the optional trailer;
 * Read and Write mirror each other field for field.
 */
using System.Collections.Generic;

/// <summary>
/// A ClubFightCityHeroInfo record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class ClubFightCityHeroInfo
{
	public int heroId;
	public int status;
	public int lv;
	public int star;
	public int stepLv;
	public int pvpIndex;
	public short optionalSize;
	public byte[] optionalData;

	public ClubFightCityHeroInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		heroId = reader.readInt();
		status = reader.readInt();
		lv = reader.readInt();
		star = reader.readInt();
		stepLv = reader.readInt();
		pvpIndex = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(heroId);
		writer.writeInt(status);
		writer.writeInt(lv);
		writer.writeInt(star);
		writer.writeInt(stepLv);
		writer.writeInt(pvpIndex);
		// The trailer goes out only when optionalSize is nonzero and matches the array: size 3
		// with 3 bytes writes 3 and then the bytes, while size 3 with 2 bytes, or any negative
		// size, writes just 0.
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
