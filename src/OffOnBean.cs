/// <summary>
/// Serializes an offOnId and offOnFlag pair of ints plus an optional trailing byte block, with
/// Write following Read's order.
/// </summary>
public class OffOnBean
{
	public int offOnId;
	public int offOnFlag;
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		this.offOnId = reader.readInt();
		this.offOnFlag = reader.readInt();
		// Read fetches trailing bytes only for a positive length and leaves optionalData untouched
		// otherwise.
		this.optionalSize = reader.readShort();
		if (optionalSize > 0) {
			this.optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.offOnId);
		writer.writeInt(this.offOnFlag);
		
		if (this.optionalSize == 0 || this.optionalData == null || 
					 this.optionalData.Length != this.optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
