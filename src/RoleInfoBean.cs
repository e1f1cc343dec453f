/*
 * Moves a record between the message stream and these fields, including a nested MyInfoBean that
 * is read and written in place between showBuleVipLevel and creatTime. Read and Write keep one
 * order, so a field added to one must go into the other at the same position.
 */
using System.Collections.Generic;

/// <summary>
/// A RoleInfoBean record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class RoleInfoBean
{
	public int showYellowVipLevel;
	public int showYellowVipState;
	public long roleKey;
	public string name = string.Empty;
	public int lv;
	public int vipLv;
	public int image;
	public int clubId;
	public int vipIntegral;
	public long lastShieldTime;
	public int clubLv;
	public long fightpower;
	public int renamecount;
	public int showBuleVipState;
	public int showBuleVipLevel;
	/// <summary>
	/// Starts non-null so that Write can call myInfo.Write on a record built locally without a
	/// Read.
	/// </summary>
	public MyInfoBean myInfo = new MyInfoBean();
	public long creatTime;
	public int curExp;
	public short optionalSize;
	public byte[] optionalData;

	public RoleInfoBean()
	{
	}

	public void Read(MsgReader reader)
	{
		showYellowVipLevel = reader.readInt();
		showYellowVipState = reader.readInt();
		roleKey = reader.readLong();
		name = reader.readUTF();
		lv = reader.readInt();
		vipLv = reader.readInt();
		image = reader.readInt();
		clubId = reader.readInt();
		vipIntegral = reader.readInt();
		lastShieldTime = reader.readLong();
		clubLv = reader.readInt();
		fightpower = reader.readLong();
		renamecount = reader.readInt();
		showBuleVipState = reader.readInt();
		showBuleVipLevel = reader.readInt();
		// A new MyInfoBean is made on each Read, so a reference held to the earlier one keeps the
		// old values.
		myInfo = new MyInfoBean();
		myInfo.Read(reader);
		creatTime = reader.readLong();
		curExp = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(showYellowVipLevel);
		writer.writeInt(showYellowVipState);
		writer.writeLong(roleKey);
		writer.writeUTF(name);
		writer.writeInt(lv);
		writer.writeInt(vipLv);
		writer.writeInt(image);
		writer.writeInt(clubId);
		writer.writeInt(vipIntegral);
		writer.writeLong(lastShieldTime);
		writer.writeInt(clubLv);
		writer.writeLong(fightpower);
		writer.writeInt(renamecount);
		writer.writeInt(showBuleVipState);
		writer.writeInt(showBuleVipLevel);
		myInfo.Write(writer);
		writer.writeLong(creatTime);
		writer.writeInt(curExp);
		// Drops the trailer unless size and array agree: optionalSize 0, a null array or a length
		// mismatch all send a zero size and no bytes.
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
