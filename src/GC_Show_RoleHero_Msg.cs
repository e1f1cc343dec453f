
/// <summary>
/// Moves a feedback int, an embedded ArenaInfo and an optional byte trailer through MsgReader and
/// MsgWriter in one fixed order. The constructor creates arenaInfo and Read fills it in place, so
/// it must stay non-null for Write.
/// </summary>
public class GC_Show_RoleHero_Msg{

	public int feedback { get; set; }

	public ArenaInfo arenaInfo { get; set; }

	public short optionalSize { get; set; }

	public byte[] optionalData { get; set; }

	public GC_Show_RoleHero_Msg() {
		arenaInfo = new ArenaInfo();
	}

	public void Read(MsgReader reader) { 
		feedback = reader.readInt();
		arenaInfo.Read(reader);
		optionalSize = reader.readShort();
		if(optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
		 
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback); 
		arenaInfo.Write(writer);
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		}else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
