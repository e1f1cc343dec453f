using System.Collections.Generic;

/// <summary>
/// Reply Get_Club_BossRanking: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Get_Club_BossRanking_Msg
{
	public int feedback;
	public List<int> roleList = new List<int>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Get_Club_BossRanking_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		int roleList_length = reader.readInt();
		for (int i_roleList = 0; i_roleList < roleList_length; i_roleList++)
		{
			int v_roleList = default(int);
			v_roleList = reader.readInt();
			roleList.Add(v_roleList);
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
		writer.writeInt(roleList.Count);
		for (int i_roleList = 0; i_roleList < roleList.Count; i_roleList++)
		{
			writer.writeInt(roleList[i_roleList]);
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
