/// <summary>
/// Reads and writes a pet record: petid as an int, battlevalue as a long, five flag ids as ints,
/// then an optional byte block. The long sits second, between int fields, so Write must keep
/// writeLong at that position to match Read.
/// </summary>
public class Pet
{
	public int petid;
	public long battlevalue;
	public int flagid1;
	public int flagid2;
	public int flagid3;
	public int flagid4;
	public int flagid5;
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		this.petid = reader.readInt();
		this.battlevalue = reader.readLong();
		this.flagid1 = reader.readInt();
		this.flagid2 = reader.readInt();
		this.flagid3 = reader.readInt();
		this.flagid4 = reader.readInt();
		this.flagid5 = reader.readInt();
		this.optionalSize = reader.readShort();
		if (optionalSize > 0) {
			this.optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.petid);
		writer.writeLong(this.battlevalue);
		writer.writeInt(this.flagid1);
		writer.writeInt(this.flagid2);
		writer.writeInt(this.flagid3);
		writer.writeInt(this.flagid4);
		writer.writeInt(this.flagid5);
		
		// For optionalSize 2 and a 2-byte array, 2 and both bytes are written; a null array writes
		// 0.
		if (this.optionalSize == 0 || this.optionalData == null || 
					 this.optionalData.Length != this.optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
