/// <summary>
/// Reads and writes a single openFunctionId int followed by an optional length-prefixed byte block.
/// </summary>
public class OpenFunctionBean
{
	public int openFunctionId;
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		this.openFunctionId = reader.readInt();
		this.optionalSize = reader.readShort();
		if (optionalSize > 0) {
			this.optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.openFunctionId);
		
		// A size of 3 with a 3-byte array writes 3 and then the bytes; a null array writes just 0.
		if (this.optionalSize == 0 || this.optionalData == null || 
					 this.optionalData.Length != this.optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
