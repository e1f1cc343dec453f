/// <summary>
/// Serializes a black-marketeer status reply with mixed field types: feedback, refreshTimes and
/// freeRefreshTimes as ints, freecdTime as a long, blackMarketeerResident as a single byte,
/// blackMarketeercdTime as a long, then the optional trailer. Changing a field's type changes which
/// reader and writer call it uses, and so the bytes it takes, which shifts every later field. Read
/// and Write must change together.
/// </summary>
public class GC_Show_BlackMarketeer_Msg
{
	public int feedback;
	public int refreshTimes;
	public int freeRefreshTimes;
	public long freecdTime;
	public byte blackMarketeerResident;
	public long blackMarketeercdTime;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Show_BlackMarketeer_Msg()
	{
	}
	public void Read(MsgReader reader)
	{
		this.feedback = reader.readInt();
		this.refreshTimes = reader.readInt();
		this.freeRefreshTimes = reader.readInt();
		this.freecdTime = reader.readLong();
		this.blackMarketeerResident = reader.readByte();
		this.blackMarketeercdTime = reader.readLong();
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.feedback);
		writer.writeInt(this.refreshTimes);
		writer.writeInt(this.freeRefreshTimes);
		writer.writeLong(this.freecdTime);
		writer.writeByte(this.blackMarketeerResident);
		writer.writeLong(this.blackMarketeercdTime);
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
