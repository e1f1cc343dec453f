/// <summary>
/// Reads and writes feedback and treasure as ints, then heroKey as a long, then an optional
/// trailer; Read does not assign optionalData when the short length is 0 or negative, and Write
/// falls back to a zero length when data and size disagree.
/// </summary>
public class GC_Select_Hero_Msg
{
	public int feedback;
	public int treasure;
	public long heroKey;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Select_Hero_Msg()
	{
	}
	public void Read(MsgReader reader)
	{
		this.feedback = reader.readInt();
		this.treasure = reader.readInt();
		this.heroKey = reader.readLong();
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.feedback);
		writer.writeInt(this.treasure);
		writer.writeLong(this.heroKey);
		if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(this.optionalSize);
			writer.writeBytes(this.optionalData);
		}
	}
}
