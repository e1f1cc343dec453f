/*
 * Carries a reply made of a status int and three more ints, then an optional byte trailer. The
 * trailer's short length says whether any bytes follow.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Climb_ExpandInfo: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Climb_ExpandInfo_Msg
{
	public int feedback;
	public int hiddenpassstatus;
	public int preciousstatus;
	public int hiddenpass;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Climb_ExpandInfo_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		hiddenpassstatus = reader.readInt();
		preciousstatus = reader.readInt();
		hiddenpass = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(hiddenpassstatus);
		writer.writeInt(preciousstatus);
		writer.writeInt(hiddenpass);
		// A trailer is written only when its size is nonzero and matches the data's length.
		// Otherwise a zero length goes out and the bytes are dropped.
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
