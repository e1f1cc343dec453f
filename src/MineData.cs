/// <summary>
/// Serializes a mine record: two longs (uid, fightPower), two UTF strings (name, clubFlag), six
/// ints from mineId to outPut, and an optional byte block. Write emits each field with the same
/// type and in the same order that Read consumes it, since no field is tagged and position alone
/// identifies it.
/// </summary>
public class MineData
{
	public long uid;
	public long fightPower;
	public string name;
	public string clubFlag;
	public int mineId;
	public int level;
	public int viplvl;
	public int helped;
	public int time;
	public int outPut;
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		this.uid = reader.readLong();
		this.fightPower = reader.readLong();
		this.name = reader.readUTF();
		this.clubFlag = reader.readUTF();
		this.mineId = reader.readInt();
		this.level = reader.readInt();
		this.viplvl = reader.readInt();
		this.helped = reader.readInt();
		this.time = reader.readInt();
		this.outPut = reader.readInt();
		this.optionalSize = reader.readShort();
		if (optionalSize > 0) {
			this.optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeLong(this.uid);
		writer.writeLong(this.fightPower);
		writer.writeUTF(this.name);
		writer.writeUTF(this.clubFlag);
		writer.writeInt(this.mineId);
		writer.writeInt(this.level);
		writer.writeInt(this.viplvl);
		writer.writeInt(this.helped);
		writer.writeInt(this.time);
		writer.writeInt(this.outPut);
		
		// Writes zero unless optionalData is present and its length equals optionalSize.
		if (this.optionalSize == 0 || this.optionalData == null || 
					 this.optionalData.Length != this.optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
