/// <summary>
/// Serializes a feedback int, a status int, a nested bean that reads and writes itself, and an
/// optional byte tail. The bean must sit between status and the tail in both directions.
/// </summary>
public class GC_Comeback_Role_Msg
{
	public int feedback;

	public int status;

	public short optionalSize;

	public byte[] optionalData;

	public ComebackBean bean = new ComebackBean();

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		status = reader.readInt();
		bean.Read(reader);
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(status);
		bean.Write(writer);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
			return;
		}
		writer.writeShort(optionalSize);
		writer.writeBytes(optionalData);
	}
}
