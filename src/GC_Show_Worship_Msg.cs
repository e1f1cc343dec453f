
/// <summary>
/// Moves a worship status reply, made of feedback, useWorship and canBallot ints followed by the
/// optional trailer, through MsgReader and MsgWriter. The three ints must keep the same order in
/// Read and Write, because nothing on the wire marks which is which.
/// </summary>
public class GC_Show_Worship_Msg{

	public int feedback { get; set; }

	public int useWorship { get; set; }

	public int canBallot { get; set; }

	public short optionalSize { get; set; }

	public byte[] optionalData { get; set; }

	public GC_Show_Worship_Msg() {
	}

	public void Read(MsgReader reader) { 
		feedback = reader.readInt();
		useWorship = reader.readInt();
		canBallot = reader.readInt();
		optionalSize = reader.readShort();
		if(optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
		 
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback); 
		writer.writeInt(useWorship); 
		writer.writeInt(canBallot); 
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		}else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
