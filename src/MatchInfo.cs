/// <summary>
/// Reads and writes one match pairing: round and groupId as single bytes, each club's id, name,
/// flag and star count, the winning club id, then an optional byte block. The two club halves are
/// not laid out the same way: winClubId sits between clubFlag2 and star2, so the second club's star
/// count comes after the winner id, unlike the first club's, and both methods must keep that
/// placement.
/// </summary>
public class MatchInfo
{
	public byte round;
	public byte groupId;
	public int clubId1;
	public string clubName1;
	public string clubFlag1;
	public int star1;
	public int clubId2;
	public string clubName2;
	public string clubFlag2;
	public int winClubId;
	public int star2;
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		this.round = reader.readByte();
		this.groupId = reader.readByte();
		this.clubId1 = reader.readInt();
		this.clubName1 = reader.readUTF();
		this.clubFlag1 = reader.readUTF();
		this.star1 = reader.readInt();
		this.clubId2 = reader.readInt();
		this.clubName2 = reader.readUTF();
		this.clubFlag2 = reader.readUTF();
		this.winClubId = reader.readInt();
		this.star2 = reader.readInt();
		// Only a positive length makes Read consume the trailing bytes.
		this.optionalSize = reader.readShort();
		if (optionalSize > 0) {
			this.optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeByte(this.round);
		writer.writeByte(this.groupId);
		writer.writeInt(this.clubId1);
		writer.writeUTF(this.clubName1);
		writer.writeUTF(this.clubFlag1);
		writer.writeInt(this.star1);
		writer.writeInt(this.clubId2);
		writer.writeUTF(this.clubName2);
		writer.writeUTF(this.clubFlag2);
		writer.writeInt(this.winClubId);
		writer.writeInt(this.star2);
		
		if (this.optionalSize == 0 || this.optionalData == null || 
					 this.optionalData.Length != this.optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
