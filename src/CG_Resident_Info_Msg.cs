/// <summary>
/// Holds only optional bytes. Read fills optionalData just for a positive size, and Write emits the
/// bytes only when optionalSize equals optionalData's length; otherwise it writes size 0.
/// </summary>
public class CG_Resident_Info_Msg
{
	public short optionalSize;
	public byte[] optionalData;
	
	public void Read(MsgReader reader)
	{
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
