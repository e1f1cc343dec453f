/*
 * Read and Write walk the same fields in the same order, so a record written by Write reads back
 * field for field; each list goes as an int count followed by that many entries, and the byte
 * trailer comes last.
 */
using System.Collections.Generic;

/// <summary>
/// A Email record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class Email
{
	public int status;
	public long createtime;
	public long key;
	public List<RewardData> rewardDataList = new List<RewardData>();
	public string title = string.Empty;
	public List<string> titleParamList = new List<string>();
	public List<string> contentParamList = new List<string>();
	public string content = string.Empty;
	public int battleinfoid;
	public int statusType;
	public short optionalSize;
	public byte[] optionalData;

	public Email()
	{
	}

	public void Read(MsgReader reader)
	{
		status = reader.readInt();
		createtime = reader.readLong();
		key = reader.readLong();
		// Entries are appended to the list the instance already holds; a count of 0 leaves it as
		// constructed.
		int rewardDataList_length = reader.readInt();
		for (int i_rewardDataList = 0; i_rewardDataList < rewardDataList_length; i_rewardDataList++)
		{
			RewardData v_rewardDataList = new RewardData();
			v_rewardDataList.Read(reader);
			rewardDataList.Add(v_rewardDataList);
		}
		title = reader.readUTF();
		int titleParamList_length = reader.readInt();
		for (int i_titleParamList = 0; i_titleParamList < titleParamList_length; i_titleParamList++)
		{
			string v_titleParamList = default(string);
			v_titleParamList = reader.readUTF();
			titleParamList.Add(v_titleParamList);
		}
		int contentParamList_length = reader.readInt();
		for (int i_contentParamList = 0; i_contentParamList < contentParamList_length; i_contentParamList++)
		{
			string v_contentParamList = default(string);
			v_contentParamList = reader.readUTF();
			contentParamList.Add(v_contentParamList);
		}
		content = reader.readUTF();
		battleinfoid = reader.readInt();
		statusType = reader.readInt();
		// The trailer length is a short. At 0 or below no bytes are read, and optionalData keeps
		// its previous value (null on a new instance).
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(status);
		writer.writeLong(createtime);
		writer.writeLong(key);
		writer.writeInt(rewardDataList.Count);
		for (int i_rewardDataList = 0; i_rewardDataList < rewardDataList.Count; i_rewardDataList++)
		{
			rewardDataList[i_rewardDataList].Write(writer);
		}
		writer.writeUTF(title);
		writer.writeInt(titleParamList.Count);
		for (int i_titleParamList = 0; i_titleParamList < titleParamList.Count; i_titleParamList++)
		{
			writer.writeUTF(titleParamList[i_titleParamList]);
		}
		writer.writeInt(contentParamList.Count);
		for (int i_contentParamList = 0; i_contentParamList < contentParamList.Count; i_contentParamList++)
		{
			writer.writeUTF(contentParamList[i_contentParamList]);
		}
		writer.writeUTF(content);
		writer.writeInt(battleinfoid);
		writer.writeInt(statusType);
		// The trailer is written only when optionalSize matches the array's length. For example, a
		// size of 5 with a 3-byte array writes a length of 0 and no bytes, so Read still finds the
		// stream in step.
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
