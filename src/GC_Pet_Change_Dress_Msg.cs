/// <summary>
/// Carries a pet dress change result as one feedback int and the optional byte trailer.
/// </summary>
public class GC_Pet_Change_Dress_Msg
{
	public int feedback;

	public short optionalSize;
	public byte[] optionalData;
	public void Read (MsgReader reader)
	{
		feedback = reader.readInt();
 
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeInt (feedback);
 
		// No trailer bytes are written unless optionalData holds exactly optionalSize bytes.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
