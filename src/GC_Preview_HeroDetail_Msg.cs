/** 玩家请求英雄属性 */
public class GC_Preview_HeroDetail_Msg
{
	public int feedback;
	/// <summary>
	/// A single HeroAttributeBean, created with the object so Read can fill it in place.
	/// </summary>
	public HeroAttributeBean showHeroDetailedList = new HeroAttributeBean ();

	public short optionalSize;
	public byte[] optionalData;
	public void Read (MsgReader reader)
	{
		feedback = reader.readInt();
		// The bean's own Read consumes its fields between feedback and the trailer length, so it
		// must read exactly what its Write emits.
		showHeroDetailedList.Read (reader);
 
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeInt (feedback);
		showHeroDetailedList.Write (writer);
 
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
