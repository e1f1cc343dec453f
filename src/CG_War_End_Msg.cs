/*
 * Serializes secrId and waveId, then two count-prefixed lists, HerosInfo and KillInfo, each
 * element encoded by its own Read/Write, then the optional trailer. The HerosInfo list precedes
 * KillInfo on the wire in both directions.
 */
using UnityEngine;
using System.Collections.Generic;

public class CG_War_End_Msg{

	public int secrId;
	public int waveId;
	public short optionalSize;
	public byte[] optionalData;
	public List<HerosInfo> HerosInfo=new List<HerosInfo>();
	public List<KillInfo> KillInfo=new List<KillInfo>();
	public CG_War_End_Msg(){
	}

	public void Read(MsgReader reader) {
		secrId= reader.readInt();
		waveId= reader.readInt();
		int HerosInfoCount = reader.readInt();
		// Entries are appended to the existing lists.
		for (int i = 0; i < HerosInfoCount; i++) {
			HerosInfo bulletInfo = new HerosInfo ();
			bulletInfo.Read (reader);
			this.HerosInfo.Add (bulletInfo);
		}
		// The KillInfo count is read only after every HerosInfo record has been consumed, so both
		// lists depend on each element reading exactly its own bytes.
		int KillInfoCount = reader.readInt();
		for (int i = 0; i < KillInfoCount; i++) {
			KillInfo bulletInfo = new KillInfo ();
			bulletInfo.Read (reader);
			this.KillInfo.Add (bulletInfo);
		}
		optionalSize= reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeInt (secrId);
		writer.writeInt (waveId);
		int HerosInfoCount = HerosInfo.Count;
		writer.writeInt (HerosInfoCount);
		for (int i = 0; i < HerosInfoCount; i++) {
			HerosInfo[i].Write (writer);
		}
		int KillInfoCount = KillInfo.Count;
		writer.writeInt (KillInfoCount);
		for (int i = 0; i < KillInfoCount; i++) {
			KillInfo[i].Write (writer);
		}
		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
