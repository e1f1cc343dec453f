/*
 * Decodes and encodes a message made of an int feedback, a count-prefixed list of OrnamentsInfo
 * records and an optional length-prefixed byte trailer. Read and Write walk the fields in one
 * order, so any change must be made to both.
 */
using System.Collections.Generic;

public class GC_Get_OrnamentsInfo_List_Msg
{
	public int feedback;
	public List<OrnamentsInfo> updateOrnamentsList = new List<OrnamentsInfo>();
	public short optionalSize;
	public byte[] optionalData;
	
	
	public GC_Get_OrnamentsInfo_List_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		{
			int i;
			int size = reader.readInt();
			// Items are appended to the existing list without clearing it, so calling Read twice
			// on one instance keeps the first batch as well.
			for (i = 0; i < size; i++)
			{
				OrnamentsInfo tempUpdateOrnamentsList = new OrnamentsInfo();
				tempUpdateOrnamentsList.Read(reader);
				updateOrnamentsList.Add(tempUpdateOrnamentsList);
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
		int size = updateOrnamentsList.Count;
		writer.writeInt(size);
		for (i = 0; i < size; i++)
		{
			updateOrnamentsList[i].Write(writer);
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
