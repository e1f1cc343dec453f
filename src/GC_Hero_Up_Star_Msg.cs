/// <summary>
/// Carries an int feedback, two HeroAttributeBean objects and the optional trailer; Read fills
/// oldHeroDetailed before newHeroDetailed and Write emits them in the same order, so swapping the
/// two calls on one side would swap the beans.
/// </summary>
public class GC_Hero_Up_Star_Msg
{
	public int feedback;
	public HeroAttributeBean oldHeroDetailed = new HeroAttributeBean();
	public HeroAttributeBean newHeroDetailed = new HeroAttributeBean();
	public short optionalSize;
	public byte[] optionalData;
	
	
	public GC_Hero_Up_Star_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		oldHeroDetailed.Read(reader);
		newHeroDetailed.Read(reader);
		this.optionalSize = reader.readShort();
		if (optionalSize > 0)
			optionalData = reader.readBytes(optionalSize);
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		oldHeroDetailed.Write(writer);
		newHeroDetailed.Write(writer);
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
