using System.Collections.Generic;

/// <summary>
/// Reply War_HardWave_Info: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_War_HardWave_Info_Msg
{
	public int feedback;
	public List<int> WaveInfoList = new List<int>();
	public List<int> hardWaveGiftList = new List<int>();
	public List<int> warFirstKillInfoList = new List<int>();
	public int maxWaveId;
	public int fightNum;
	public short optionalSize;
	public byte[] optionalData;

	public GC_War_HardWave_Info_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		int WaveInfoList_length = reader.readInt();
		for (int i_WaveInfoList = 0; i_WaveInfoList < WaveInfoList_length; i_WaveInfoList++)
		{
			int v_WaveInfoList = default(int);
			v_WaveInfoList = reader.readInt();
			WaveInfoList.Add(v_WaveInfoList);
		}
		int hardWaveGiftList_length = reader.readInt();
		for (int i_hardWaveGiftList = 0; i_hardWaveGiftList < hardWaveGiftList_length; i_hardWaveGiftList++)
		{
			int v_hardWaveGiftList = default(int);
			v_hardWaveGiftList = reader.readInt();
			hardWaveGiftList.Add(v_hardWaveGiftList);
		}
		int warFirstKillInfoList_length = reader.readInt();
		for (int i_warFirstKillInfoList = 0; i_warFirstKillInfoList < warFirstKillInfoList_length; i_warFirstKillInfoList++)
		{
			int v_warFirstKillInfoList = default(int);
			v_warFirstKillInfoList = reader.readInt();
			warFirstKillInfoList.Add(v_warFirstKillInfoList);
		}
		maxWaveId = reader.readInt();
		fightNum = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(WaveInfoList.Count);
		for (int i_WaveInfoList = 0; i_WaveInfoList < WaveInfoList.Count; i_WaveInfoList++)
		{
			writer.writeInt(WaveInfoList[i_WaveInfoList]);
		}
		writer.writeInt(hardWaveGiftList.Count);
		for (int i_hardWaveGiftList = 0; i_hardWaveGiftList < hardWaveGiftList.Count; i_hardWaveGiftList++)
		{
			writer.writeInt(hardWaveGiftList[i_hardWaveGiftList]);
		}
		writer.writeInt(warFirstKillInfoList.Count);
		for (int i_warFirstKillInfoList = 0; i_warFirstKillInfoList < warFirstKillInfoList.Count; i_warFirstKillInfoList++)
		{
			writer.writeInt(warFirstKillInfoList[i_warFirstKillInfoList]);
		}
		writer.writeInt(maxWaveId);
		writer.writeInt(fightNum);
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
