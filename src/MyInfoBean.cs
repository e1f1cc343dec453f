/// <summary>
/// Reads and writes a short title followed by the totalContribute and curContribute ints and an
/// optional byte block.
/// </summary>
public class MyInfoBean
{
	public short title;
	public int totalContribute;
	public int curContribute;
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		// title is a short on the wire, so Write must use writeShort to keep the later fields
		// aligned.
		this.title = reader.readShort();
		this.totalContribute = reader.readInt();
		this.curContribute = reader.readInt();
		this.optionalSize = reader.readShort();
		if (optionalSize > 0) {
			this.optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeShort(this.title);
		writer.writeInt(this.totalContribute);
		writer.writeInt(this.curContribute);
		
		if (this.optionalSize == 0 || this.optionalData == null || 
					 this.optionalData.Length != this.optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
