/// <summary>
/// Carries a feedback int, a long and two more ints, then an optional byte trailer, and Write emits
/// the fields in the order Read consumes them.
/// </summary>
public class GC_Show_Goldmetallurgy_Msg
{

	public int feedback;
	public long surplusTime;
	public int domondTimes2;
	public int domondTimes3;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_Goldmetallurgy_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		surplusTime = reader.readLong();
		// The two int counters are adjacent and share a type, so their order must match in Read
		// and Write or their values swap.
		domondTimes2 = reader.readInt();
		domondTimes3 = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeLong(surplusTime);
		writer.writeInt(domondTimes2);
		writer.writeInt(domondTimes3);
		// Only a positive size backed by a non-null array of that exact length is written out;
		// anything else becomes a zero size.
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
