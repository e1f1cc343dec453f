/// <summary>
/// Encodes feedback, rankType and rank as three ints, rankValue as a long, and then the optional
/// trailer, in the same order for Read and Write. Reordering any field on one side would misalign
/// every later value for the peer.
/// </summary>
public class GC_Self_Rank_Msg
{
	public int feedback;
	public int rankType;
	public int rank;
	public long rankValue;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Self_Rank_Msg()
	{
	}
	public void Read(MsgReader reader)
	{
		this.feedback = reader.readInt();
		this.rankType = reader.readInt();
		this.rank = reader.readInt();
		this.rankValue = reader.readLong();
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.feedback);
		writer.writeInt(this.rankType);
		writer.writeInt(this.rank);
		writer.writeLong(this.rankValue);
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
