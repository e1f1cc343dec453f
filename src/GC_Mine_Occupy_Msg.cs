/// <summary>
/// Carries a mine occupy result as two ints followed by a short-length optional trailer, read and
/// written in the same field order.
/// </summary>
public class GC_Mine_Occupy_Msg
{
	public int feedback;//0成功，1失败
	public int mineId;

	public short optionalSize;
	public byte[] optionalData;
	public void Read (MsgReader reader)
	{
		feedback = reader.readInt();
		mineId = reader.readInt();
 
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeInt (feedback);
		writer.writeInt (mineId);
 
		// Bytes are sent only when optionalSize equals optionalData.Length; a size of 4 with a
		// 3-byte array writes just a zero short.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
