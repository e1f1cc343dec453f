/*
 * Serializes an int feedback, a count-prefixed list of plain ints in chipList and the optional
 * trailer, with Read and Write sharing the order.
 */
using System.Collections.Generic;

public class GC_Grab_OrnamentsChipList_Msg
{
	public int feedback;
	public List<int> chipList = new List<int>();
	public short optionalSize;
	public byte[] optionalData;
	
	
	public GC_Grab_OrnamentsChipList_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		{
			int i;
			int size = reader.readInt();
			for (i = 0; i < size; i++)
			{
				// Each element is a bare int with no per-item wrapper, so a count of 3 is followed
				// by exactly three readInt calls.
				chipList.Add(reader.readInt());
			}
		}
		this.optionalSize = reader.readShort();
		if (optionalSize > 0)
			optionalData = reader.readBytes(optionalSize);
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		int i;
		int size = chipList.Count;
		writer.writeInt(size);
		for (i = 0; i < size; i++)
		{
			writer.writeInt(chipList[i]);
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
