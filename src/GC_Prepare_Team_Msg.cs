/// <summary>
/// Team preparation reply codec: a feedback int, the long team id, then the optional short-length
/// trailer.
/// </summary>
public class GC_Prepare_Team_Msg
{
	public int feedback;//0成功，1已经有队伍了
	//队伍的Id
	public long teamId;

	public short optionalSize;
	public byte[] optionalData;
	public void Read (MsgReader reader)
	{
		feedback = reader.readInt();
		// teamId is a long, so both sides must read and write it with the long variants.
		teamId = reader.readLong();
 
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeInt (feedback);
		writer.writeLong (teamId);
 
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
