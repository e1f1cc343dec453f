/*
 * Reads and writes an int feedback, a count-prefixed list of Broadcast records and the optional
 * trailer in one fixed order shared by both methods.
 */
using System.Collections.Generic;

public class GC_Get_SystemBroadcastList_Msg
{
	public int feedback;
	public List<Broadcast> systemBroadcastList = new List<Broadcast>();
	public short optionalSize;
	public byte[] optionalData;
	
	
	public GC_Get_SystemBroadcastList_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		{
			int i;
			// Each Broadcast consumes its own bytes from the same reader, so the trailer length is
			// read only after the last record has finished.
			int size = reader.readInt();
			for (i = 0; i < size; i++)
			{
				Broadcast tempSystemBroadcastList = new Broadcast();
				tempSystemBroadcastList.Read(reader);
				systemBroadcastList.Add(tempSystemBroadcastList);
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
		int size = systemBroadcastList.Count;
		writer.writeInt(size);
		for (i = 0; i < size; i++)
		{
			systemBroadcastList[i].Write(writer);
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
