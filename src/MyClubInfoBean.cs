/// <summary>
/// Reads and writes a club summary: id, rank, name, flag, level, member count, leader name, four
/// int totals, the leader's last login time and maxMemberNum, then a nested ClubLimitJoinBean, then
/// an optional byte block. The nested bean is read and written after maxMemberNum even though it is
/// declared earlier, so the order on the wire follows the method bodies, not the field list. The
/// nested object is created along with the instance, so Read fills it in place.
/// </summary>
public class MyClubInfoBean
{
	public int id;
	public short rank;
	public string clubName;
	public string clubFlag;
	public ClubLimitJoinBean clubLimitJoinBean = new ClubLimitJoinBean();
	public short lv;
	public short memberNum;
	public string leadName;
	public int clubContribute;
	public int clubExp;
	public int score;
	public int contributeNum;
	public long leadLastLoginTime;
	public short maxMemberNum;
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		this.id = reader.readInt();
		this.rank = reader.readShort();
		this.clubName = reader.readUTF();
		this.clubFlag = reader.readUTF();
		this.lv = reader.readShort();
		this.memberNum = reader.readShort();
		this.leadName = reader.readUTF();
		this.clubContribute = reader.readInt();
		this.clubExp = reader.readInt();
		this.score = reader.readInt();
		this.contributeNum = reader.readInt();
		this.leadLastLoginTime = reader.readLong();
		this.maxMemberNum = reader.readShort();
		// The nested bean consumes its own fields from the shared reader here, so this call must
		// stay between maxMemberNum and optionalSize in both methods.
		this.clubLimitJoinBean.Read(reader);
		this.optionalSize = reader.readShort();
		if (optionalSize > 0) {
			this.optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.id);
		writer.writeShort(this.rank);
		writer.writeUTF(this.clubName);
		writer.writeUTF(this.clubFlag);
		writer.writeShort(this.lv);
		writer.writeShort(this.memberNum);
		writer.writeUTF(this.leadName);
		writer.writeInt(this.clubContribute);
		writer.writeInt(this.clubExp);
		writer.writeInt(this.score);
		writer.writeInt(this.contributeNum);
		writer.writeLong(this.leadLastLoginTime);
		writer.writeShort(this.maxMemberNum);
		this.clubLimitJoinBean.Write(writer);
		
		if (this.optionalSize == 0 || this.optionalData == null || 
					 this.optionalData.Length != this.optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
