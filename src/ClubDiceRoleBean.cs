/*
 * Holds a role's name, image count and VIP value, a nested RankInfo, then a club id. Read and
 * Write walk these fields in the same order, so whatever one writes the other reads back.
 */
using System.Collections.Generic;

/// <summary>
/// A ClubDiceRoleBean record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class ClubDiceRoleBean
{
	public string roleName = string.Empty;
	public int roleImageCount;
	public int roleVip;
	public RankInfo rankInfo = new RankInfo();
	public int clubId;
	public short optionalSize;
	public byte[] optionalData;

	public ClubDiceRoleBean()
	{
	}

	public void Read(MsgReader reader)
	{
		roleName = reader.readUTF();
		roleImageCount = reader.readInt();
		roleVip = reader.readInt();
		// Read swaps in a fresh RankInfo instead of filling the one from the field initializer;
		// Write calls rankInfo.Write, so the field must not be null at that point.
		rankInfo = new RankInfo();
		rankInfo.Read(reader);
		clubId = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeUTF(roleName);
		writer.writeInt(roleImageCount);
		writer.writeInt(roleVip);
		rankInfo.Write(writer);
		writer.writeInt(clubId);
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
