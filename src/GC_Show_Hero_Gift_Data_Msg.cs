/*
 * Decodes and encodes the Show_Hero_Gift_Data reply: int feedback, buyNUm and boxStatus, an
 * int-counted HeroGiftBean list, five ints (status, rewardKind, rewardId, rewardCount, modelId), a
 * long lastTime, then the short-sized optional trailer. Read and Write keep exactly this order.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Show_Hero_Gift_Data: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Show_Hero_Gift_Data_Msg
{
	public int feedback;
	public int buyNUm;
	public int boxStatus;
	public List<HeroGiftBean> list = new List<HeroGiftBean>();
	public int status;
	public int rewardKind;
	public int rewardId;
	public int rewardCount;
	public int modelId;
	public long lastTime;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_Hero_Gift_Data_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		buyNUm = reader.readInt();
		boxStatus = reader.readInt();
		// Each HeroGiftBean reads itself and is appended, and a count of zero or less reads none.
		// The int count decides where status begins.
		int list_length = reader.readInt();
		for (int i_list = 0; i_list < list_length; i_list++)
		{
			HeroGiftBean v_list = new HeroGiftBean();
			v_list.Read(reader);
			list.Add(v_list);
		}
		status = reader.readInt();
		rewardKind = reader.readInt();
		rewardId = reader.readInt();
		rewardCount = reader.readInt();
		modelId = reader.readInt();
		lastTime = reader.readLong();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(buyNUm);
		writer.writeInt(boxStatus);
		writer.writeInt(list.Count);
		for (int i_list = 0; i_list < list.Count; i_list++)
		{
			list[i_list].Write(writer);
		}
		// The five ints and lastTime follow the beans, in the order Read takes them.
		writer.writeInt(status);
		writer.writeInt(rewardKind);
		writer.writeInt(rewardId);
		writer.writeInt(rewardCount);
		writer.writeInt(modelId);
		writer.writeLong(lastTime);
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
