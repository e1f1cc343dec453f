/*
 * Reads and writes one arena hero. On the wire come its key, template id, level, trait level and
 * power, then a count-prefixed list of HeroSkin records that each read and write themselves, three
 * more ints and a length-prefixed trailer. Write mirrors Read field by field, so the two must
 * change together.
 */
using System.Collections.Generic;

/// <summary>
/// A ArenaHeroInfo record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class ArenaHeroInfo
{
	public long key;
	public int heroId;
	public int lv;
	public int traitLv;
	public long fightPower;
	public List<HeroSkin> skinList = new List<HeroSkin>();
	public int pvpbattle;
	public int artifactcode;
	public int artifactquality;
	public short optionalSize;
	public byte[] optionalData;

	public ArenaHeroInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		key = reader.readLong();
		heroId = reader.readInt();
		lv = reader.readInt();
		traitLv = reader.readInt();
		fightPower = reader.readLong();
		// Read appends to skinList, which starts empty only on a new object, so each Read expects
		// a fresh instance.
		int skinList_length = reader.readInt();
		for (int i_skinList = 0; i_skinList < skinList_length; i_skinList++)
		{
			HeroSkin v_skinList;
			v_skinList = new HeroSkin();
			v_skinList.Read(reader);
			skinList.Add(v_skinList);
		}
		pvpbattle = reader.readInt();
		artifactcode = reader.readInt();
		artifactquality = reader.readInt();
		optionalSize = reader.readShort();
		// A size of zero or less reads no bytes and leaves optionalData as it was, which is null
		// on a new object.
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeLong(key);
		writer.writeInt(heroId);
		writer.writeInt(lv);
		writer.writeInt(traitLv);
		writer.writeLong(fightPower);
		writer.writeInt(skinList.Count);
		for (int i_skinList = 0; i_skinList < skinList.Count; i_skinList++)
		{
			skinList[i_skinList].Write(writer);
		}
		writer.writeInt(pvpbattle);
		writer.writeInt(artifactcode);
		writer.writeInt(artifactquality);
		// The trailer is written only when optionalSize matches the array length. For example,
		// size 4 with a 3-byte array writes a single zero short, and the reader then reads no
		// trailer bytes.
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
