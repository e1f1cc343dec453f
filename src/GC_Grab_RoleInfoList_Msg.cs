/*
 * Decodes and encodes an int feedback, a count-prefixed list of RoleInfo records and the optional
 * trailer, with Read and Write using one field order.
 */
using System.Collections.Generic;

public class GC_Grab_RoleInfoList_Msg
{
	public int feedback;
	public List<RoleInfo> grabRoleInfoList = new List<RoleInfo>();
	public short optionalSize;
	public byte[] optionalData;
	
	
	public GC_Grab_RoleInfoList_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		{
			int i;
			// Read appends to grabRoleInfoList, so a reused instance gains the new records on top
			// of any already there.
			int size = reader.readInt();
			for (i = 0; i < size; i++)
			{
				RoleInfo tempGrabRoleInfoList = new RoleInfo();
				tempGrabRoleInfoList.Read(reader);
				grabRoleInfoList.Add(tempGrabRoleInfoList);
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
		int size = grabRoleInfoList.Count;
		writer.writeInt(size);
		for (i = 0; i < size; i++)
		{
			grabRoleInfoList[i].Write(writer);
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
