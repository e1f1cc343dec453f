/*
 * Moves a record of nine ints and a trailer between the message stream and these fields; Write
 * emits the fields in the order Read expects, so the two must change together.
 */
using System.Collections.Generic;

/// <summary>
/// A RoleWarBean record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class RoleWarBean
{
	public int maxWave;
	public int maxOnHookWaveId;
	public int maxWaveEssence;
	public int maxHardWave;
	public int eleteWaveBuyTimes;
	public int eliteWaveUseTimes;
	public int hardWaveBuyTimes;
	public int hardWaveUseTimes;
	public int rankLv;
	public short optionalSize;
	public byte[] optionalData;

	public RoleWarBean()
	{
	}

	public void Read(MsgReader reader)
	{
		maxWave = reader.readInt();
		maxOnHookWaveId = reader.readInt();
		maxWaveEssence = reader.readInt();
		maxHardWave = reader.readInt();
		eleteWaveBuyTimes = reader.readInt();
		eliteWaveUseTimes = reader.readInt();
		hardWaveBuyTimes = reader.readInt();
		hardWaveUseTimes = reader.readInt();
		rankLv = reader.readInt();
		// The trailer is a short length and, when it is positive, that many raw bytes.
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(maxWave);
		writer.writeInt(maxOnHookWaveId);
		writer.writeInt(maxWaveEssence);
		writer.writeInt(maxHardWave);
		writer.writeInt(eleteWaveBuyTimes);
		writer.writeInt(eliteWaveUseTimes);
		writer.writeInt(hardWaveBuyTimes);
		writer.writeInt(hardWaveUseTimes);
		writer.writeInt(rankLv);
		// With optionalSize 4 but a null array, the guard writes a zero size and no bytes, keeping
		// the length prefix true to what follows.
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
