/*
 * Decodes and encodes a message laid out as feedback, uid and petId, then two lists of hero and
 * fight entries, then an optional byte tail. Read and Write visit the fields in the same order.
 * Any field added or moved in one must be moved in the other, or every later field is misread.
 */
using System.Collections.Generic;

public class GC_Club_Fight_City_Info_Msg
{
	public int feedback;

	public long uid;

	public int petId;

	public short optionalSize;

	public byte[] optionalData;

	public List<ClubFightCityHeroInfo> heroInfo = new List<ClubFightCityHeroInfo>();

	public List<FightInfo> fightInfo = new List<FightInfo>();

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		uid = reader.readLong();
		petId = reader.readInt();
		// Each list is an int count followed by that many entries, and each entry decodes itself
		// from the same reader. Entries are appended to the list created with the object.
		int listCount = reader.readInt();
		for (int i = 0; i < listCount; i++)
		{
			ClubFightCityHeroInfo clubFightCityHeroInfo = new ClubFightCityHeroInfo();
			clubFightCityHeroInfo.Read(reader);
			heroInfo.Add(clubFightCityHeroInfo);
		}
		listCount = reader.readInt();
		for (int j = 0; j < listCount; j++)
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
		writer.writeLong(uid);
		writer.writeInt(petId);
		int count = heroInfo.Count;
		writer.writeInt(count);
		for (int i = 0; i < count; i++)
		{
			heroInfo[i].Write(writer);
		}
		count = fightInfo.Count;
		writer.writeInt(count);
		for (int j = 0; j < count; j++)
		{
			fightInfo[j].Write(writer);
		}
		// The tail is written only when its size is nonzero and equals the array length. For
		// example, size 3 with a 2-byte array writes a single zero short and drops the bytes.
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
