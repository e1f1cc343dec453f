using System.Collections.Generic;

/// <summary>
/// Reply War_Start: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_War_Start_Msg
{
	public int feedback;
	public int waveId;
	public List<HeroHelpInfo> heroHelpInfoList = new List<HeroHelpInfo>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_War_Start_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		waveId = reader.readInt();
		int heroHelpInfoList_length = reader.readInt();
		for (int i_heroHelpInfoList = 0; i_heroHelpInfoList < heroHelpInfoList_length; i_heroHelpInfoList++)
		{
			HeroHelpInfo v_heroHelpInfoList;
			v_heroHelpInfoList = new HeroHelpInfo();
			v_heroHelpInfoList.Read(reader);
			heroHelpInfoList.Add(v_heroHelpInfoList);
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
		writer.writeInt(waveId);
		writer.writeInt(heroHelpInfoList.Count);
		for (int i_heroHelpInfoList = 0; i_heroHelpInfoList < heroHelpInfoList.Count; i_heroHelpInfoList++)
		{
			heroHelpInfoList[i_heroHelpInfoList].Write(writer);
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
