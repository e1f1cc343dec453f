using System.Collections.Generic;

/// <summary>
/// A BellesAwardInfo record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class BellesAwardInfo
{
	public bool recharge;
	public bool cost;
	public int status;
	public int id;
	public List<int> rewardList = new List<int>();
	public short optionalSize;
	public byte[] optionalData;

	public BellesAwardInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		recharge = reader.readByte() != 0;
		cost = reader.readByte() != 0;
		status = reader.readInt();
		id = reader.readInt();
		int rewardList_length = reader.readInt();
		for (int i_rewardList = 0; i_rewardList < rewardList_length; i_rewardList++)
		{
			int v_rewardList = default(int);
			v_rewardList = reader.readInt();
			rewardList.Add(v_rewardList);
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeByte((byte)(recharge ? 1 : 0));
		writer.writeByte((byte)(cost ? 1 : 0));
		writer.writeInt(status);
		writer.writeInt(id);
		writer.writeInt(rewardList.Count);
		for (int i_rewardList = 0; i_rewardList < rewardList.Count; i_rewardList++)
		{
			writer.writeInt(rewardList[i_rewardList]);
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
