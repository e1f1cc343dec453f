/// <summary>
/// Writes a feedback int, then a nested help-info record that reads and writes itself, then an
/// optional byte tail. Read must consume the fields in exactly the same order.
/// </summary>
public class GC_Club_Help_Hero_Msg
{
	public int feedback;

	public short optionalSize;

	public byte[] optionalData;

	public ClubHeroHelpInfo clubHeroHelpInfo = new ClubHeroHelpInfo();

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		clubHeroHelpInfo.Read(reader);
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		clubHeroHelpInfo.Write(writer);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
			return;
		}
		writer.writeShort(optionalSize);
		writer.writeBytes(optionalData);
	}
}
