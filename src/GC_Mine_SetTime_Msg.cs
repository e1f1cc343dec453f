/// <summary>
/// Serializes a mine time-setting reply as three ints (feedback, mineId, time) and then the
/// optional trailer, in the same order for Read and Write.
/// </summary>
public class GC_Mine_SetTime_Msg
{
	public int feedback;//0成功，1失败
	public int mineId;
	public int time;

	public short optionalSize;
	public byte[] optionalData;
	public void Read (MsgReader reader)
	{
		feedback = reader.readInt();
		mineId = reader.readInt();
		time = reader.readInt();
 
		// A zero or negative length leaves optionalData untouched, so it stays null on a fresh
		// instance.
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeInt (feedback);
		writer.writeInt (mineId);
		writer.writeInt (time);
 
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
