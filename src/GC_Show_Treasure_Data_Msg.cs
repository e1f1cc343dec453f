
/// <summary>
/// Round-trips a treasure state reply of seven ints, two longs and the optional trailer through
/// MsgReader and MsgWriter. Both methods list the fields in the same order, so a field added to one
/// must be added at the same position in the other.
/// </summary>
public class GC_Show_Treasure_Data_Msg{

	public int feedback { get; set; }

	public int treasure { get; set; }

	public int buyNum { get; set; }

	public int resetNum { get; set; }

	public int dice { get; set; }

	public int point { get; set; }

	public int moldeId { get; set; }

	public long heroKey { get; set; }

	public long lastTime { get; set; }

	public short optionalSize { get; set; }

	public byte[] optionalData { get; set; }

	public GC_Show_Treasure_Data_Msg() {
	}

	public void Read(MsgReader reader) { 
		feedback = reader.readInt();
		treasure = reader.readInt();
		buyNum = reader.readInt();
		resetNum = reader.readInt();
		dice = reader.readInt();
		point = reader.readInt();
		moldeId = reader.readInt();
		// heroKey and lastTime are the only long fields here and come last before the trailer, so
		// their read and write calls must stay long-sized.
		heroKey = reader.readLong();
		lastTime = reader.readLong();
		optionalSize = reader.readShort();
		if(optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
		 
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback); 
		writer.writeInt(treasure); 
		writer.writeInt(buyNum); 
		writer.writeInt(resetNum); 
		writer.writeInt(dice); 
		writer.writeInt(point); 
		writer.writeInt(moldeId); 
		writer.writeLong(heroKey); 
		writer.writeLong(lastTime); 
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		}else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
