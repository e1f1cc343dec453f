/*
 * Carries an int feedback, an int bettingCount, a count-prefixed list of ContestRoleInfo records
 * and the optional trailer. Read and Write handle them in this order, and each ContestRoleInfo is
 * decoded by its own Read call on the shared reader.
 */
using System.Collections.Generic;

public class GC_Get_SignupRoleList_Msg
{
	public int feedback;
	public int bettingCount;
	public List<ContestRoleInfo> signupRoleInfo = new List<ContestRoleInfo>();
	public short optionalSize;
	public byte[] optionalData;
	
	
	public GC_Get_SignupRoleList_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		bettingCount = reader.readInt();
		{
			int i;
			int size = reader.readInt();
			for (i = 0; i < size; i++)
			{
				ContestRoleInfo tempSignupRoleInfo = new ContestRoleInfo();
				tempSignupRoleInfo.Read(reader);
				signupRoleInfo.Add(tempSignupRoleInfo);
			}
		}
		this.optionalSize = reader.readShort();
		if (optionalSize > 0)
			optionalData = reader.readBytes(optionalSize);
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(bettingCount);
		int i;
		int size = signupRoleInfo.Count;
		writer.writeInt(size);
		for (i = 0; i < size; i++)
		{
			signupRoleInfo[i].Write(writer);
		}
		// Sends zero when optionalSize is zero, optionalData is null or the lengths differ;
		// optionalSize 2 with a 2-byte array sends 2 and then both bytes.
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
