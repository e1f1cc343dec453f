/// <summary>
/// Battle report of one buff: its type, times it went off, targets it acted on, and the net value (heal minus damage).
/// Read and Write keep one field order, as the other message records do.
/// </summary>
public class WarReportBuff{

	public int buffId;
	public short type;
	public int buffCount;
	public int hitCount;
	public int totalValue;
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader) {
		buffId= reader.readInt();
		type= reader.readShort();
		buffCount= reader.readInt();
		hitCount= reader.readInt();
		totalValue= reader.readInt();
		optionalSize= reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt (buffId);
		writer.writeShort (type);
		writer.writeInt (buffCount);
		writer.writeInt (hitCount);
		writer.writeInt (totalValue);
		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
