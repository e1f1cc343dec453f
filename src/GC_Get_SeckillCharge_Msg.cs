/// <summary>
/// Reads and writes an int feedback, an int seckillid, a long surplustime and an int status in that
/// fixed order, then the optional trailer.
/// </summary>
public class GC_Get_SeckillCharge_Msg
{
	public int feedback;
	public int seckillid;
	public long surplustime;
	public int status;
	public short optionalSize;
	public byte[] optionalData;
	
	
	public GC_Get_SeckillCharge_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		seckillid = reader.readInt();
		surplustime = reader.readLong();
		status = reader.readInt();
		// A zero or negative length leaves optionalData unchanged, and so null on a new instance,
		// since only a positive length triggers the byte read.
		this.optionalSize = reader.readShort();
		if (optionalSize > 0)
			optionalData = reader.readBytes(optionalSize);
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(seckillid);
		writer.writeLong(surplustime);
		writer.writeInt(status);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		} 
		else 
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
