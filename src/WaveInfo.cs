/*
 * Reads and writes one WaveInfo in a fixed field order, so Read and Write must change together;
 * the optional bytes survive a round trip only when their stored size matches the array.
 */
using System.Collections.Generic;

/// <summary>
/// A WaveInfo record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class WaveInfo
{
	public int star;
	public int isPvp;
	public int num;
	public int waveId;
	public long resetTimes;
	public long stationedHeroKey;
	public short optionalSize;
	public byte[] optionalData;

	public WaveInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		star = reader.readInt();
		isPvp = reader.readInt();
		num = reader.readInt();
		waveId = reader.readInt();
		resetTimes = reader.readLong();
		stationedHeroKey = reader.readLong();
		optionalSize = reader.readShort();
		// A zero or negative size reads no bytes and leaves optionalData untouched, which is null
		// on a new object.
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(star);
		writer.writeInt(isPvp);
		writer.writeInt(num);
		writer.writeInt(waveId);
		writer.writeLong(resetTimes);
		writer.writeLong(stationedHeroKey);
		// For example, optionalSize 4 with a 3-byte array writes just a zero size and no bytes.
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
