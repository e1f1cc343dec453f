/// <summary>
/// One extra attribute of the tower climb: its type and value, then the optional tail.
/// </summary>
public class AddAtt
{
	public int atttype;
	public int attvalue;
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		this.atttype = reader.readInt();
		this.attvalue = reader.readInt();
		this.optionalSize = reader.readShort();
		if (optionalSize > 0) {
			this.optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.atttype);
		writer.writeInt(this.attvalue);

		if (this.optionalSize == 0 || this.optionalData == null ||
					 this.optionalData.Length != this.optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
