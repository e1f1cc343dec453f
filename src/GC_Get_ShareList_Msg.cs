/*
 * Decodes and encodes an int feedback, a count-prefixed list of Share records and the optional
 * trailer, with both directions using the same field order.
 */
using System.Collections.Generic;

public class GC_Get_ShareList_Msg
{
	public int feedback;
	public List<Share> shareList = new List<Share>();
	public short optionalSize;
	public byte[] optionalData;
	
	
	public GC_Get_ShareList_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		{
			int i;
			// Records are added to shareList as they are read, so a list that already had entries
			// ends up holding old and new ones together.
			int size = reader.readInt();
			for (i = 0; i < size; i++)
			{
				Share tempShareList = new Share();
				tempShareList.Read(reader);
				shareList.Add(tempShareList);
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
		int size = shareList.Count;
		writer.writeInt(size);
		for (i = 0; i < size; i++)
		{
			shareList[i].Write(writer);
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
