/// <summary>
/// Converts club details to and from the stream. The isAffiche int is read before the three nested
/// objects, though it is declared after them. Each nested object reads and writes itself in turn
/// through the shared reader or writer, and a short-length optional byte block follows. The nested
/// objects are created with the message, so Read fills existing instances.
/// </summary>
public class GC_Load_Club_Info_Msg {
	public int feedback;
	public MyClubInfoBean clubInfo = new MyClubInfoBean();
	public MyInfoBean myInfo = new MyInfoBean();
	public NoticeInfoBean noticeInfo = new NoticeInfoBean();
	public int isAffiche;
	public short optionalSize;
	public byte[] optionalData;
	
	public void Read(MsgReader reader) {
		feedback = reader.readInt();
		isAffiche = reader.readInt();
		clubInfo.Read(reader);
		myInfo.Read(reader);
		noticeInfo.Read(reader);
		optionalSize = reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}
	public void Write(MsgWriter writer) {
		writer.writeInt(feedback);
		writer.writeInt(isAffiche);
		clubInfo.Write (writer);
		myInfo.Write (writer);
		noticeInfo.Write (writer);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
