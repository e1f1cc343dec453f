/// <summary>
/// Reads and writes an id, several strings, a rank and two member counts as a fixed field sequence
/// ending in an optional length-prefixed byte trailer, and Write emits the fields in exactly the
/// order Read consumes them.
/// </summary>
public class GC_Show_Club_Info_Msg
{

	public int feedback;
	public int id;
	public string leadName;
	public string notice;
	public short rank;
	public string clubName;
	public string clubFlag;
	public short memberNum;
	public short maxMemberNum;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_Club_Info_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		id = reader.readInt();
		leadName = reader.readUTF();
		notice = reader.readUTF();
		rank = reader.readShort();
		clubName = reader.readUTF();
		clubFlag = reader.readUTF();
		memberNum = reader.readShort();
		maxMemberNum = reader.readShort();
		// A size of zero or less leaves optionalData untouched, so it keeps whatever it held
		// before this Read.
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(id);
		writer.writeUTF(leadName);
		writer.writeUTF(notice);
		writer.writeShort(rank);
		writer.writeUTF(clubName);
		writer.writeUTF(clubFlag);
		writer.writeShort(memberNum);
		writer.writeShort(maxMemberNum);
		// A zero size is written instead of the trailer unless optionalData is non-null and
		// exactly optionalSize bytes long, which keeps the size and the bytes after it consistent
		// for Read.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
