/// <summary>
/// Reads and writes two ints, luck then criticalStrike, followed by an optional length-prefixed
/// byte block.
/// </summary>
public class LotteryLuckInfo
{
	public int luck;
	public int criticalStrike;
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		this.luck = reader.readInt();
		this.criticalStrike = reader.readInt();
		this.optionalSize = reader.readShort();
		if (optionalSize > 0) {
			this.optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.luck);
		writer.writeInt(this.criticalStrike);
		
		// For example, optionalSize 4 with a 4-byte array writes 4 and then the bytes, but a
		// 5-byte array with the same size writes only 0.
		if (this.optionalSize == 0 || this.optionalData == null || 
					 this.optionalData.Length != this.optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
