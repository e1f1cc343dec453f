/*
 * Encodes a feedback int, an interaction count and a counted list of Harem records, then the
 * optional byte trailer, in one order for both directions. Each Harem record serializes itself on
 * the shared reader or writer.
 */
using System.Collections.Generic;

public class GC_Show_Harem_Info_Msg
{

	public int feedback;
	public int interactNum;
	public List<Harem> harems = new List<Harem>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_Harem_Info_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		interactNum = reader.readInt();
		// Records are appended; a non-positive count adds none and leaves earlier entries in
		// place.
		int _haremsCount = reader.readInt();
		for (int haremsIndex = 0; haremsIndex < _haremsCount; haremsIndex++)
		{
			Harem item = new Harem();
			item.Read(reader);
			this.harems.Add(item);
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
		writer.writeInt(interactNum);
		{
			int _haremsCount = harems.Count;
			writer.writeInt(_haremsCount);
			for (int haremsIndex = 0; haremsIndex < _haremsCount; haremsIndex++)
			{
				harems[haremsIndex].Write(writer);
			}
		}
		// The trailer is written only when optionalSize is positive and matches a non-null
		// optionalData; otherwise a zero size is written and no bytes follow.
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
