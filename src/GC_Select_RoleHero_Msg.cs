/// <summary>
/// Lays out feedback as an int, roleKey as a long, then a HeroAttributeBean that reads and writes
/// its own fields, then the optional trailer. The bean is created with the message, so Read fills
/// that existing instance rather than replacing it.
/// </summary>
public class GC_Select_RoleHero_Msg
{
	public int feedback;
	public long roleKey;
	public HeroAttributeBean showHeroDetailed = new HeroAttributeBean();
	public short optionalSize;
	public byte[] optionalData;
	public GC_Select_RoleHero_Msg()
	{
	}
	public void Read(MsgReader reader)
	{
		this.feedback = reader.readInt();
		this.roleKey = reader.readLong();
		this.showHeroDetailed.Read(reader);
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.feedback);
		writer.writeLong(this.roleKey);
		this.showHeroDetailed.Write(writer);
		if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(this.optionalSize);
			writer.writeBytes(this.optionalData);
		}
	}
}
