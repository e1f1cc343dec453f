/// <summary>
/// Holds a statusId and optional bytes. Read loads optionalData only for a positive size, and Write
/// sends the bytes only when optionalSize matches optionalData's length; otherwise it writes size
/// 0.
/// </summary>
public class CG_Resident_GiftBuy_Msg
{
	public int statusId;
	public short optionalSize;
	public byte[] optionalData;
	
	public void Read(MsgReader reader)
	{
		statusId = reader.readInt ();
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt (statusId);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
