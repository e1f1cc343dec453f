/*
 * Reads and writes the WarHighest_Wave_Update reply: an int, one count-prefixed list of wave
 * records and the optional trailer, with Write emitting exactly the order Read consumes.
 */
using System.Collections.Generic;

/// <summary>
/// Reply WarHighest_Wave_Update: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_WarHighest_Wave_Update_Msg
{
	public int feedback;
	public List<WarhighestWaveBean> warhighestWave = new List<WarhighestWaveBean>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_WarHighest_Wave_Update_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// The count is read as an int and that many records follow; Read appends to the field's
		// list without clearing it, so a reused instance would keep earlier entries.
		int warhighestWave_length = reader.readInt();
		for (int i_warhighestWave = 0; i_warhighestWave < warhighestWave_length; i_warhighestWave++)
		{
			WarhighestWaveBean v_warhighestWave = new WarhighestWaveBean();
			v_warhighestWave.Read(reader);
			warhighestWave.Add(v_warhighestWave);
		}
		// A zero or negative size reads no trailer bytes and leaves optionalData untouched.
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(warhighestWave.Count);
		for (int i_warhighestWave = 0; i_warhighestWave < warhighestWave.Count; i_warhighestWave++)
		{
			warhighestWave[i_warhighestWave].Write(writer);
		}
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
