/// <summary>
/// Reads and writes two UTF strings, affiche then notice, followed by an optional length-prefixed
/// byte block.
/// </summary>
public class NoticeInfoBean
{
	public string affiche;
	public string notice;
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		this.affiche = reader.readUTF();
		this.notice = reader.readUTF();
		this.optionalSize = reader.readShort();
		if (optionalSize > 0) {
			this.optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeUTF(this.affiche);
		writer.writeUTF(this.notice);
		
		// Zero is written when optionalSize is 0, when optionalData is null or when the two
		// disagree in length.
		if (this.optionalSize == 0 || this.optionalData == null || 
					 this.optionalData.Length != this.optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
