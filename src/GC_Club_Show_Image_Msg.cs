/*
 * Encodes a feedback int, an int-counted list of dice role entries and an optional byte tail. Read
 * and Write follow the same sequence.
 */
using System.Collections.Generic;

public class GC_Club_Show_Image_Msg
{
	public int feedback;

	public short optionalSize;

	public byte[] optionalData;

	public List<ClubDiceRoleBean> clubDiceRoleList = new List<ClubDiceRoleBean>();

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// Entries are appended one by one, so the list holds exactly as many entries as the count
		// when it is positive.
		int listCount = reader.readInt();
		for (int i = 0; i < listCount; i++)
		{
			ClubDiceRoleBean clubDiceRoleBean = new ClubDiceRoleBean();
			clubDiceRoleBean.Read(reader);
			clubDiceRoleList.Add(clubDiceRoleBean);
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		int count = clubDiceRoleList.Count;
		writer.writeInt(count);
		for (int i = 0; i < count; i++)
		{
			clubDiceRoleList[i].Write(writer);
		}
		// Only a nonzero size matching the array length sends the bytes. Anything else writes a
		// zero short.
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
