/*
 * Serializes an int feedback, a byte field staus, an int favor, a count-prefixed int list
 * activityItemId and the optional trailer, with Read and Write in the same order.
 */
using System.Collections.Generic;

public class GC_HappyGo_Finger_Guessing_Msg
{
	public int feedback;
	public byte staus;
	public int favor;
	public List<int> activityItemId = new List<int>();
	public short optionalSize;
	public byte[] optionalData;
	
	
	public GC_HappyGo_Finger_Guessing_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		staus = reader.readByte();
		favor = reader.readInt();
		{
			int i;
			// A zero count leaves activityItemId as it was and moves on to the trailer; a positive
			// count appends that many ints to it.
			int size = reader.readInt();
			for (i = 0; i < size; i++)
			{
				activityItemId.Add(reader.readInt());
			}
		}
		this.optionalSize = reader.readShort();
		if (optionalSize > 0)
			optionalData = reader.readBytes(optionalSize);
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeByte(staus);
		writer.writeInt(favor);
		int i;
		int size = activityItemId.Count;
		writer.writeInt(size);
		for (i = 0; i < size; i++)
		{
			writer.writeInt(activityItemId[i]);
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
