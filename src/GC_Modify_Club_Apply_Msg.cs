/// <summary>
/// Reads and writes a feedback int, then lets ClubLimitJoinBean handle its own fields, then the
/// optional trailer.
/// </summary>
public class GC_Modify_Club_Apply_Msg
{
	public int feedback;
	/// <summary>
	/// Created with the object so Read can fill it in place without allocating.
	/// </summary>
	public ClubLimitJoinBean clubLimitJoinBean = new ClubLimitJoinBean ();

	public short optionalSize;
	public byte[] optionalData;
	public void Read (MsgReader reader)
	{
		feedback = reader.readInt();
		clubLimitJoinBean.Read (reader);
 
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeInt (feedback);
		clubLimitJoinBean.Write (writer);
 
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
