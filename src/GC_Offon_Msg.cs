/*
 * Decodes and encodes a feedback int followed by a count-prefixed list of OffOnBean records and
 * the optional trailer, in matching order.
 */
using System.Collections.Generic;

public class GC_Offon_Msg
{
	public int feedback;
	public List<OffOnBean> offOnDataList = new List<OffOnBean> ();

	public short optionalSize;
	public byte[] optionalData;
	public void Read (MsgReader reader)
	{
		feedback = reader.readInt();
		// The count alone fixes how many OffOnBean records are read; with 2 here, two records are
		// decoded before the trailer's length short.
		int offOnDataListCount = reader.readInt();
		for (int i = 0; i < offOnDataListCount; i++) {
			OffOnBean _offOnData = new OffOnBean ();
			_offOnData.Read (reader);
			offOnDataList.Add(_offOnData);
		}
 
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeInt (feedback);
		int offOnDataListCount = offOnDataList.Count;
		writer.writeInt(offOnDataListCount);
		for (int i = 0; i < offOnDataListCount; i++) {
			offOnDataList[i].Write(writer);
		}
 
 
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
