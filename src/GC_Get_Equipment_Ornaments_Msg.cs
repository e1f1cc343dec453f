/*
 * Reads and writes a feedback code, a long herokey and a counted list of HeroEquipInfo entries,
 * then the optional trailer, with Write mirroring Read.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Get_Equipment_Ornaments: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Get_Equipment_Ornaments_Msg
{
	public int feedback;
	public long herokey;
	public List<HeroEquipInfo> heroEquipInfoList = new List<HeroEquipInfo>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Get_Equipment_Ornaments_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// herokey is a long read between the feedback int and the list count, so the count is read
		// only after it.
		herokey = reader.readLong();
		int heroEquipInfoList_length = reader.readInt();
		for (int i_heroEquipInfoList = 0; i_heroEquipInfoList < heroEquipInfoList_length; i_heroEquipInfoList++)
		{
			HeroEquipInfo v_heroEquipInfoList = new HeroEquipInfo();
			v_heroEquipInfoList.Read(reader);
			heroEquipInfoList.Add(v_heroEquipInfoList);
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
		writer.writeLong(herokey);
		// The count written is the list's current Count, so entries added or removed after Read
		// change what goes on the wire.
		writer.writeInt(heroEquipInfoList.Count);
		for (int i_heroEquipInfoList = 0; i_heroEquipInfoList < heroEquipInfoList.Count; i_heroEquipInfoList++)
		{
			heroEquipInfoList[i_heroEquipInfoList].Write(writer);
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
