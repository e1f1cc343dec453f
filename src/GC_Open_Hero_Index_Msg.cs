/*
 * Hero index unlock reply: a feedback int, a count-prefixed list of plain int indexes with no
 * per-entry record type, then the optional trailer.
 */
using System.Collections.Generic;

public class GC_Open_Hero_Index_Msg
{
	public int feedback;
	public List<int> indexs = new List<int> ();

	public short optionalSize;
	public byte[] optionalData;
	public void Read (MsgReader reader)
	{
		feedback = reader.readInt();
		// For a count of 3 the loop reads three ints and appends them in wire order; entries
		// already in indexs are kept.
		int indexsCount = reader.readInt();
		for (int i = 0; i < indexsCount; i++) {
			indexs.Add(reader.readInt());
		}
 
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeInt (feedback);
		int indexsCount = indexs.Count;
		writer.writeInt(indexsCount);
		for (int i = 0; i < indexsCount; i++) {
			writer.writeInt(indexs[i]);
		}
 
 
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
