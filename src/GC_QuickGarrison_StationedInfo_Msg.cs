/*
 * Garrison info reply codec: a feedback int, a count-prefixed list of WaveInfo records and the
 * optional trailer, read and written in the same order.
 */
using System.Collections.Generic;

public class GC_QuickGarrison_StationedInfo_Msg
{
	public int feedback;
	public List<WaveInfo> WaveInfoList = new List<WaveInfo> ();

	public short optionalSize;
	public byte[] optionalData;
	public void Read (MsgReader reader)
	{
		feedback = reader.readInt();
		// Read adds to WaveInfoList rather than replacing it, so reading into a reused instance
		// keeps older waves before the new ones.
		int WaveInfoListCount = reader.readInt();
		for (int i = 0; i < WaveInfoListCount; i++) {
			WaveInfo _WaveInfo = new WaveInfo ();
			_WaveInfo.Read (reader);
			WaveInfoList.Add(_WaveInfo);
		}
 
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeInt (feedback);
		int WaveInfoListCount = WaveInfoList.Count;
		writer.writeInt(WaveInfoListCount);
		for (int i = 0; i < WaveInfoListCount; i++) {
			WaveInfoList[i].Write(writer);
		}
 
 
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
