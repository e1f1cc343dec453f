using System.Collections.Generic;

/// <summary>
/// Reply WarHighest_Wave_Update: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_WarHighest_Wave_Update_Msg
{
	public int feedback;
	public List<int> warhighestWave = new List<int>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_WarHighest_Wave_Update_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		int warhighestWave_length = reader.readInt();
		for (int i_warhighestWave = 0; i_warhighestWave < warhighestWave_length; i_warhighestWave++)
		{
			int v_warhighestWave = default(int);
			v_warhighestWave = reader.readInt();
			warhighestWave.Add(v_warhighestWave);
		}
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
			writer.writeInt(warhighestWave[i_warhighestWave]);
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
