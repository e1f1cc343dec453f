/// <summary>
/// Carries feedback, the next reward id and a long countdown, then the optional trailer, in the
/// same order for Read and Write.
/// </summary>
public class GC_Online_TimeReward_Msg
{
	public int feedback;
	public int timeRewardId;//如果等于-1表示全部领取完了，没可领的
	public long remainingTime;//倒计时时间
	public short optionalSize;
	public byte[] optionalData;
	public void Read (MsgReader reader)
	{
		feedback = reader.readInt();
		timeRewardId = reader.readInt();
		remainingTime = reader.readLong();
 
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeInt (feedback);
		writer.writeInt (timeRewardId);
		// remainingTime goes out as a long after the int id, and Read expects exactly that order.
		writer.writeLong (remainingTime);
 
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
