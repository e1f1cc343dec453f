/*
 * Holds one ranked entry: rolekey, three ints, nickname, star and ranking, battlevalue as a long,
 * clubFlag, then the optional trailer. Two UTF strings are interleaved with the numbers, so each
 * readUTF must consume exactly the bytes writeUTF produced for the later fields to line up.
 */
using UnityEngine;
 //斩妖榜
public class ClimbRole{
	public long rolekey;
	public int headpic;
	public int lv;
	public int vip;
	public string nickname;
	public int star;
	public int ranking;
	public long battlevalue;
	public string clubFlag;
	public short optionalSize;
	public byte[] optionalData;
	public ClimbRole(){
	}

	public void Read(MsgReader reader) {
		rolekey= reader.readLong();
		headpic= reader.readInt();
		lv= reader.readInt();
		vip= reader.readInt();
		nickname= reader.readUTF();
		star= reader.readInt();
		ranking= reader.readInt();
		battlevalue= reader.readLong();
		clubFlag= reader.readUTF();
		optionalSize= reader.readShort();
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write(MsgWriter writer) {
		writer.writeLong (rolekey);
		writer.writeInt (headpic);
		writer.writeInt (lv);
		writer.writeInt (vip);
		writer.writeUTF (nickname);
		writer.writeInt (star);
		writer.writeInt (ranking);
		writer.writeLong (battlevalue);
		writer.writeUTF (clubFlag);
		// When optionalSize is 0, only a zero short follows clubFlag.
		if (optionalSize==0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		}else{
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
