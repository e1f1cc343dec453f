
/// <summary>
/// Carries a feedback int, one EquipFinishSuccinct and the optional trailer. The constructor
/// creates the nested object so Read can fill it in place, and Write calls its Write between the
/// feedback and the trailer.
/// </summary>
public class GC_SuccinctConfirm_Equip_Msg{

	public int feedback { get; set; }

	public EquipFinishSuccinct equipFinishSuccinct { get; set; }

	public short optionalSize { get; set; }

	public byte[] optionalData { get; set; }

	public GC_SuccinctConfirm_Equip_Msg() {
		equipFinishSuccinct = new EquipFinishSuccinct();
	}

	public void Read(MsgReader reader) { 
		feedback = reader.readInt();
		equipFinishSuccinct.Read(reader);
		optionalSize = reader.readShort();
		if(optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
		 
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback); 
		equipFinishSuccinct.Write(writer);
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		}else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
