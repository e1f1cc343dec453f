/*
 * Carries an int feedback, an int status, a count-prefixed int list chipList, an int result, a
 * count-prefixed list of RewardsList records and the optional trailer. Read and Write visit these
 * in the same order, each list preceded by its own count.
 */
using System.Collections.Generic;

public class GC_Grab_Result_Msg
{
	public int feedback;
	public int status;
	public List<int> chipList = new List<int>();
	public int result;
	public List<RewardsList> rewardsList = new List<RewardsList>();
	public short optionalSize;
	public byte[] optionalData;
	
	
	public GC_Grab_Result_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		status = reader.readInt();
		{
			int i;
			int size = reader.readInt();
			for (i = 0; i < size; i++)
			{
				chipList.Add(reader.readInt());
			}
		}
		result = reader.readInt();
		{
			int i;
			// This second count is read only after result, so it belongs to rewardsList, not
			// chipList.
			int size = reader.readInt();
			for (i = 0; i < size; i++)
			{
				RewardsList tempRewardsList = new RewardsList();
				tempRewardsList.Read(reader);
				rewardsList.Add(tempRewardsList);
			}
		}
		this.optionalSize = reader.readShort();
		if (optionalSize > 0)
			optionalData = reader.readBytes(optionalSize);
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(status);
		int i;
		int size = chipList.Count;
		writer.writeInt(size);
		for (i = 0; i < size; i++)
		{
			writer.writeInt(chipList[i]);
		}
		writer.writeInt(result);
		// The loop index and size are reused from the chipList loop; size is reset to the rewards
		// count before it is written.
		size = rewardsList.Count;
		writer.writeInt(size);
		for (i = 0; i < size; i++)
		{
			rewardsList[i].Write(writer);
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
