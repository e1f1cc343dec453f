/// <summary>
/// One chat line as the server pushes it: who spoke (uid, name, image, vip, lv and the shown vip
/// badges), the channel (msgtype: 0 world, 1 club, 3 team), the text, and giftKey for a red packet
/// or club donation (0 when there is none). Its fields travel in this order, then the optional trailer.
/// </summary>
public class WorldOut
{
	public long uid;
	public string name = string.Empty;
	public int image;
	public int vip;
	public int lv;
	public byte msgtype;
	public string content = string.Empty;
	public long giftKey;
	public int showYellowVipLevel;
	public int showYellowVipState;
	public int showBuleVipLevel;
	public int showBuleVipState;
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		uid = reader.readLong();
		name = reader.readUTF();
		image = reader.readInt();
		vip = reader.readInt();
		lv = reader.readInt();
		msgtype = reader.readByte();
		content = reader.readUTF();
		giftKey = reader.readLong();
		showYellowVipLevel = reader.readInt();
		showYellowVipState = reader.readInt();
		showBuleVipLevel = reader.readInt();
		showBuleVipState = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeLong(uid);
		writer.writeUTF(name);
		writer.writeInt(image);
		writer.writeInt(vip);
		writer.writeInt(lv);
		writer.writeByte(msgtype);
		writer.writeUTF(content);
		writer.writeLong(giftKey);
		writer.writeInt(showYellowVipLevel);
		writer.writeInt(showYellowVipState);
		writer.writeInt(showBuleVipLevel);
		writer.writeInt(showBuleVipState);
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
