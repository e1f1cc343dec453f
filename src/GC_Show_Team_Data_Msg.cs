/*
 * Serializes team data: feedback, teamId, time, userId, serverId, modelId and status, then an
 * int-counted TeamMemberInfo list and the optional trailer. Read and Write set the stream order
 * and agree with each other, but not with the order in which the properties are declared.
 */
using System.Collections.Generic;

public class GC_Show_Team_Data_Msg{

	public int feedback { get; set; }

	public long teamId { get; set; }

	public long time { get; set; }

	public List<TeamMemberInfo> memberList { get; set; }

	public long userId { get; set; }

	public int serverId { get; set; }

	public int modelId { get; set; }

	public int status { get; set; }

	public short optionalSize { get; set; }

	public byte[] optionalData { get; set; }

	public GC_Show_Team_Data_Msg() {
		memberList = new List<TeamMemberInfo>();
	}

	public void Read(MsgReader reader) { 
		feedback = reader.readInt();
		teamId = reader.readLong();
		time = reader.readLong();
		// userId, serverId, modelId and status are declared after memberList but travel before it.
		// With two members, the bytes run scalars, count 2, two member records, then the trailer
		// length.
		userId = reader.readLong();
		serverId = reader.readInt();
		modelId = reader.readInt();
		status = reader.readInt();
		int memberListLen = reader.readInt();
		for (int i = 0; i < memberListLen; i++) {
			TeamMemberInfo memberListVal = new TeamMemberInfo();
			memberListVal.Read(reader); 
			memberList.Add(memberListVal);
		}
		optionalSize = reader.readShort();
		if(optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
		 
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback); 
		writer.writeLong(teamId); 
		writer.writeLong(time); 
		writer.writeLong(userId); 
		writer.writeInt(serverId); 
		writer.writeInt(modelId); 
		writer.writeInt(status); 
		int memberListLen = memberList.Count;
		writer.writeInt(memberListLen);
		if(memberListLen > 0) {
			for(int memberListIndex = 0;memberListIndex < memberListLen;memberListIndex++) {
				memberList[memberListIndex].Write(writer);
			}
		}
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		}else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
