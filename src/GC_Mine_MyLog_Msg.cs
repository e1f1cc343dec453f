/*
 * Mine log reply codec: feedback and type ints, a count-prefixed list of MineLogData, then the
 * optional trailer of a short length plus that many bytes. Read appends into the list created with
 * the object, so a second Read on the same instance keeps the earlier entries ahead of the new
 * ones.
 */
using System.Collections.Generic;

public class GC_Mine_MyLog_Msg
{
	public int feedback;//0成功，1失败
	public int type;
	public List<MineLogData> logList = new List<MineLogData> ();

	public short optionalSize;
	public byte[] optionalData;
	public void Read (MsgReader reader)
	{
		feedback = reader.readInt();
		type = reader.readInt();
		int logListCount = reader.readInt();
		for (int i = 0; i < logListCount; i++) {
			MineLogData _logData = new MineLogData ();
			_logData.Read (reader);
			logList.Add(_logData);
		}
 
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeInt (feedback);
		writer.writeInt (type);
		int logListCount = logList.Count;
		writer.writeInt(logListCount);
		for (int i = 0; i < logListCount; i++) {
			logList[i].Write(writer);
		}
 
 
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
