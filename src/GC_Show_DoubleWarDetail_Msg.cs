/// <summary>
/// Carries an int id, two long times, four single-byte flags and a jump string, then the optional
/// byte trailer, in one fixed order that Read and Write both follow.
/// </summary>
public class GC_Show_DoubleWarDetail_Msg
{

	public int feedback;
	public int activityId;
	public long startTime;
	public long endTime;
	/// <summary>
	/// Each of the four flags is one raw byte on the wire; Read stores it unchanged without
	/// checking its range.
	/// </summary>
	public byte doubleWar;
	public byte doubleEliteWar;
	public byte doubleClimb;
	public byte doubleTrial;
	public string jumpTo;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_DoubleWarDetail_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		activityId = reader.readInt();
		startTime = reader.readLong();
		endTime = reader.readLong();
		doubleWar = reader.readByte();
		doubleEliteWar = reader.readByte();
		doubleClimb = reader.readByte();
		doubleTrial = reader.readByte();
		jumpTo = reader.readUTF();
		// optionalSize is stored even when it is zero or negative; only a positive size reads that
		// many trailing bytes.
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(activityId);
		writer.writeLong(startTime);
		writer.writeLong(endTime);
		writer.writeByte(doubleWar);
		writer.writeByte(doubleEliteWar);
		writer.writeByte(doubleClimb);
		writer.writeByte(doubleTrial);
		writer.writeUTF(jumpTo);
		// The stored size is re-emitted only when it agrees with a non-null array's length;
		// otherwise zero is written and no bytes follow.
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
