/*
 * Defines request messages that each hold a few fixed fields followed by an optional byte tail,
 * and moves them to and from a byte stream through MsgReader and MsgWriter. Every class pairs a
 * Read that pulls its fields in a fixed order with a Write that pushes them in that same order.
 * The two methods must stay in step, or every later field is read from the wrong bytes. The tail
 * is a short length followed by that many raw bytes, and Write sends a zero length when the length
 * and the array disagree. CG_Prepare_Team_Msg alone adds a counted list of longs, which is why the
 * generic collections namespace is imported.
 */
using System.Collections.Generic;
/// <summary>
/// Has no fields of its own, so its wire form is just the optional tail; a fresh instance writes a
/// single zero short.
/// </summary>
public class CG_Ladder_Match_Show_Reward_Msg {
  /// <summary>
  /// Byte count of optionalData. Being a short, it limits the tail to 32767 bytes, and zero or any
  /// negative value means no tail at all.
  /// </summary>
  public short optionalSize;
  /// <summary>
  /// Stays null until Read sees a positive size or a caller assigns it; Write sends it only when
  /// its Length equals optionalSize exactly.
  /// </summary>
  public byte[] optionalData;

  public CG_Ladder_Match_Show_Reward_Msg() {
  }

  public void Read(MsgReader reader) {
    // The size is read first because it decides how many raw bytes follow.
    optionalSize = reader.readShort();
    // A size of zero or below reads nothing and leaves optionalData as it was. On a reused
    // instance an older array can then sit beside a size that no longer matches it, and Write
    // sends an empty tail for that pair.
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    // Worked cases: optionalSize 3 with a 3-byte array writes 3 and then the bytes; the same size
    // with a 2-byte array, or with null, writes only 0 and drops the data without any error. A
    // negative size can never equal an array Length, so it also lands here.
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      // Writing a zero length keeps the stream consistent, because a Read on the receiving side
      // then takes no bytes for the tail.
      writer.writeShort(0);
    }else{
      // The size must go out before the bytes, since Read relies on it to know how many bytes to
      // take.
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// Same wire form as the class above: only the optional tail, with no fixed fields.
/// </summary>
public class CG_LastWeek_Rank_Data_Msg {
  public short optionalSize;
  public byte[] optionalData;

  public CG_LastWeek_Rank_Data_Msg() {
  }

  public void Read(MsgReader reader) {
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// One int, waveId, is placed ahead of the optional tail.
/// </summary>
public class CG_Leave_Fight_Scene_Msg {
  public int waveId;
  public short optionalSize;
  public byte[] optionalData;

  public CG_Leave_Fight_Scene_Msg() {
  }

  public void Read(MsgReader reader) {
    // waveId has to be read before the tail size; swapping the two reads would make the reader
    // take waveId's leading bytes as the length.
    waveId = reader.readInt();
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(waveId);
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// A long key followed by an int, then the tail.
/// </summary>
public class CG_LevelUp_HeroInfo_Msg {
  public long key;
  /// <summary>
  /// isAutomatic travels as a plain int rather than a bool; Read and Write copy whatever value is
  /// present with no range check.
  /// </summary>
  public int isAutomatic;
  public short optionalSize;
  public byte[] optionalData;

  public CG_LevelUp_HeroInfo_Msg() {
  }

  public void Read(MsgReader reader) {
    key = reader.readLong();
    isAutomatic = reader.readInt();
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    writer.writeLong(key);
    writer.writeInt(isAutomatic);
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// Tail only, so Read consumes just the size short and, when it is positive, that many bytes.
/// </summary>
public class CG_Loading_Role_Msg {
  public short optionalSize;
  public byte[] optionalData;

  public CG_Loading_Role_Msg() {
  }

  public void Read(MsgReader reader) {
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// The wire order is the int lockHero and then the long heroKey. Reversing it in only one of the
/// two methods shifts the byte boundaries of both fields and of the tail after them.
/// </summary>
public class CG_Lock_Hero_Msg {
  public int lockHero;
  public long heroKey;
  public short optionalSize;
  public byte[] optionalData;

  public CG_Lock_Hero_Msg() {
  }

  public void Read(MsgReader reader) {
    lockHero = reader.readInt();
    heroKey = reader.readLong();
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(lockHero);
    writer.writeLong(heroKey);
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// Two ints, id and then times. Because both have the same type, transposing them in one method
/// would not fail; it would silently swap the two values.
/// </summary>
public class CG_Lottery_Msg {
  public int id;
  public int times;
  public short optionalSize;
  public byte[] optionalData;

  public CG_Lottery_Msg() {
  }

  public void Read(MsgReader reader) {
    // Must mirror the order used in Write below: id first, times second.
    id = reader.readInt();
    times = reader.readInt();
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(id);
    writer.writeInt(times);
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// Tail only; any payload must be placed in optionalData together with a matching optionalSize.
/// </summary>
public class CG_Mammon_Betting_Msg {
  public short optionalSize;
  public byte[] optionalData;

  public CG_Mammon_Betting_Msg() {
  }

  public void Read(MsgReader reader) {
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// Tail only, with the same wire form as the betting message above.
/// </summary>
public class CG_Mammon_Broad_Msg {
  public short optionalSize;
  public byte[] optionalData;

  public CG_Mammon_Broad_Msg() {
  }

  public void Read(MsgReader reader) {
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// One int, modelId, ahead of the tail.
/// </summary>
public class CG_Match_Team_Msg {
  public int modelId;
  public short optionalSize;
  public byte[] optionalData;

  public CG_Match_Team_Msg() {
  }

  public void Read(MsgReader reader) {
    modelId = reader.readInt();
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(modelId);
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// An int mineId followed by a long uid. CG_Mine_Kick_Msg further down carries the same two kinds
/// of field in the opposite order, so the two bodies cannot be copied between the classes.
/// </summary>
public class CG_Mine_BeatBack_Msg {
  public int mineId;
  public long uid;
  public short optionalSize;
  public byte[] optionalData;

  public CG_Mine_BeatBack_Msg() {
  }

  public void Read(MsgReader reader) {
    mineId = reader.readInt();
    // uid is read as a long right after the int, matching writeLong in Write.
    uid = reader.readLong();
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(mineId);
    writer.writeLong(uid);
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// One int, mineId, then the tail; several mine messages below share exactly this byte layout.
/// </summary>
public class CG_Mine_Data_Msg {
  public int mineId;
  public short optionalSize;
  public byte[] optionalData;

  public CG_Mine_Data_Msg() {
  }

  public void Read(MsgReader reader) {
    mineId = reader.readInt();
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(mineId);
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// Its bytes match the data, help, helper give-up, loot and occupy messages, so the bytes alone
/// cannot tell these classes apart.
/// </summary>
public class CG_Mine_GiveUp_Msg {
  public int mineId;
  public short optionalSize;
  public byte[] optionalData;

  public CG_Mine_GiveUp_Msg() {
  }

  public void Read(MsgReader reader) {
    mineId = reader.readInt();
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(mineId);
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// Same layout as the give-up message: mineId and then the tail.
/// </summary>
public class CG_Mine_Help_Msg {
  public int mineId;
  public short optionalSize;
  public byte[] optionalData;

  public CG_Mine_Help_Msg() {
  }

  public void Read(MsgReader reader) {
    mineId = reader.readInt();
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(mineId);
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// Same mineId-plus-tail layout as the preceding mine messages.
/// </summary>
public class CG_Mine_Helper_GiveUp_Msg {
  public int mineId;
  public short optionalSize;
  public byte[] optionalData;

  public CG_Mine_Helper_GiveUp_Msg() {
  }

  public void Read(MsgReader reader) {
    mineId = reader.readInt();
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(mineId);
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// The long uid comes first and the int mineId second, which is the reverse of
/// CG_Mine_BeatBack_Msg.
/// </summary>
public class CG_Mine_Kick_Msg {
  public long uid;
  public int mineId;
  public short optionalSize;
  public byte[] optionalData;

  public CG_Mine_Kick_Msg() {
  }

  public void Read(MsgReader reader) {
    // Reading the long first matches writeLong(uid) at the start of Write; an int read here would
    // misplace every later field.
    uid = reader.readLong();
    mineId = reader.readInt();
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    writer.writeLong(uid);
    writer.writeInt(mineId);
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// One int named type, then the tail.
/// </summary>
public class CG_Mine_LogData_Msg {
  public int type;
  public short optionalSize;
  public byte[] optionalData;

  public CG_Mine_LogData_Msg() {
  }

  public void Read(MsgReader reader) {
    type = reader.readInt();
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(type);
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// mineId and then the tail, like the other single-id mine messages.
/// </summary>
public class CG_Mine_Loot_Msg {
  public int mineId;
  public short optionalSize;
  public byte[] optionalData;

  public CG_Mine_Loot_Msg() {
  }

  public void Read(MsgReader reader) {
    mineId = reader.readInt();
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(mineId);
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// Same single-int layout as the loot message above.
/// </summary>
public class CG_Mine_Occupy_Msg {
  public int mineId;
  public short optionalSize;
  public byte[] optionalData;

  public CG_Mine_Occupy_Msg() {
  }

  public void Read(MsgReader reader) {
    mineId = reader.readInt();
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(mineId);
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// Two ints in the order mineId then time. As with the lottery message, swapping them in one method
/// alone would exchange the values without any error.
/// </summary>
public class CG_Mine_SetTime_Msg {
  public int mineId;
  public int time;
  public short optionalSize;
  public byte[] optionalData;

  public CG_Mine_SetTime_Msg() {
  }

  public void Read(MsgReader reader) {
    mineId = reader.readInt();
    time = reader.readInt();
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(mineId);
    writer.writeInt(time);
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// The string comes first, so where clubId sits in the stream depends on how many bytes readUTF and
/// writeUTF use for that particular string.
/// </summary>
public class CG_Modify_Club_Affiche_Msg {
  public string affiche;
  public int clubId;
  public short optionalSize;
  public byte[] optionalData;

  public CG_Modify_Club_Affiche_Msg() {
  }

  public void Read(MsgReader reader) {
    // Has to use the same string encoding as writeUTF in Write, or clubId and the tail are read
    // from the wrong bytes.
    affiche = reader.readUTF();
    clubId = reader.readInt();
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    writer.writeUTF(affiche);
    writer.writeInt(clubId);
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// Four ints whose wire order is limitCond, limitLv, clubId, limitVip, so clubId is the third int
/// rather than the first.
/// </summary>
public class CG_Modify_Club_Apply_Msg {
  public int limitCond;
  public int limitLv;
  public int clubId;
  public int limitVip;
  public short optionalSize;
  public byte[] optionalData;

  public CG_Modify_Club_Apply_Msg() {
  }

  public void Read(MsgReader reader) {
    // The order of these four reads must exactly match the four writeInt calls in Write. All four
    // are ints, so a mismatch would swap values silently.
    limitCond = reader.readInt();
    limitLv = reader.readInt();
    clubId = reader.readInt();
    limitVip = reader.readInt();
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(limitCond);
    writer.writeInt(limitLv);
    writer.writeInt(clubId);
    writer.writeInt(limitVip);
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// Two strings in the order name then flag, followed by clubId and the tail.
/// </summary>
public class CG_Modify_Club_Name_Msg {
  public string clubName;
  public string clubFlag;
  public int clubId;
  public short optionalSize;
  public byte[] optionalData;

  public CG_Modify_Club_Name_Msg() {
  }

  public void Read(MsgReader reader) {
    clubName = reader.readUTF();
    // The flag string starts only after the name string ends, so the two must be read in this
    // order.
    clubFlag = reader.readUTF();
    clubId = reader.readInt();
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    writer.writeUTF(clubName);
    writer.writeUTF(clubFlag);
    writer.writeInt(clubId);
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// One string, then clubId; laid out like the affiche message.
/// </summary>
public class CG_Modify_Club_Notice_Msg {
  public string notice;
  public int clubId;
  public short optionalSize;
  public byte[] optionalData;

  public CG_Modify_Club_Notice_Msg() {
  }

  public void Read(MsgReader reader) {
    notice = reader.readUTF();
    clubId = reader.readInt();
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    writer.writeUTF(notice);
    writer.writeInt(clubId);
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// Tail only.
/// </summary>
public class CG_On_Hook_Info_Msg {
  public short optionalSize;
  public byte[] optionalData;

  public CG_On_Hook_Info_Msg() {
  }

  public void Read(MsgReader reader) {
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// Tail only; an unset instance writes a single zero short.
/// </summary>
public class CG_Online_TimeReward_Msg {
  public short optionalSize;
  public byte[] optionalData;

  public CG_Online_TimeReward_Msg() {
  }

  public void Read(MsgReader reader) {
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// One int, panleType, ahead of the tail.
/// </summary>
public class CG_OpenPanle_Msg {
  public int panleType;
  public short optionalSize;
  public byte[] optionalData;

  public CG_OpenPanle_Msg() {
  }

  public void Read(MsgReader reader) {
    panleType = reader.readInt();
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(panleType);
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// Tail only.
/// </summary>
public class CG_Open_Charge_Msg {
  public short optionalSize;
  public byte[] optionalData;

  public CG_Open_Charge_Msg() {
  }

  public void Read(MsgReader reader) {
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// Tail only, with the same layout as the charge message above.
/// </summary>
public class CG_Open_First_Charge_Msg {
  public short optionalSize;
  public byte[] optionalData;

  public CG_Open_First_Charge_Msg() {
  }

  public void Read(MsgReader reader) {
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// One int id, then the tail.
/// </summary>
public class CG_Open_Pet_Msg {
  public int id;
  public short optionalSize;
  public byte[] optionalData;

  public CG_Open_Pet_Msg() {
  }

  public void Read(MsgReader reader) {
    id = reader.readInt();
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(id);
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// One int clubId, then the tail.
/// </summary>
public class CG_Out_Club_Msg {
  public int clubId;
  public short optionalSize;
  public byte[] optionalData;

  public CG_Out_Club_Msg() {
  }

  public void Read(MsgReader reader) {
    clubId = reader.readInt();
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(clubId);
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// One long roleId, then the tail.
/// </summary>
public class CG_PVP_Battle_Msg {
  public long roleId;
  public short optionalSize;
  public byte[] optionalData;

  public CG_PVP_Battle_Msg() {
  }

  public void Read(MsgReader reader) {
    roleId = reader.readLong();
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    writer.writeLong(roleId);
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// One long pvpBattleId, then the tail.
/// </summary>
public class CG_PVP_Battle_Report_Msg {
  public long pvpBattleId;
  public short optionalSize;
  public byte[] optionalData;

  public CG_PVP_Battle_Report_Msg() {
  }

  public void Read(MsgReader reader) {
    pvpBattleId = reader.readLong();
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    writer.writeLong(pvpBattleId);
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// One int rewardid, then the tail.
/// </summary>
public class CG_Pass_Reward_Msg {
  public int rewardid;
  public short optionalSize;
  public byte[] optionalData;

  public CG_Pass_Reward_Msg() {
  }

  public void Read(MsgReader reader) {
    rewardid = reader.readInt();
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(rewardid);
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// One int fashionDressId, then the tail; the unlock message below has the same bytes.
/// </summary>
public class CG_Pet_Change_Dress_Msg {
  public int fashionDressId;
  public short optionalSize;
  public byte[] optionalData;

  public CG_Pet_Change_Dress_Msg() {
  }

  public void Read(MsgReader reader) {
    fashionDressId = reader.readInt();
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(fashionDressId);
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// Same layout as the change-dress message: fashionDressId and then the tail.
/// </summary>
public class CG_Pet_Unlock_Dress_Msg {
  public int fashionDressId;
  public short optionalSize;
  public byte[] optionalData;

  public CG_Pet_Unlock_Dress_Msg() {
  }

  public void Read(MsgReader reader) {
    fashionDressId = reader.readInt();
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(fashionDressId);
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// Tail only.
/// </summary>
public class CG_Pet_Up_Msg {
  public short optionalSize;
  public byte[] optionalData;

  public CG_Pet_Up_Msg() {
  }

  public void Read(MsgReader reader) {
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// One int point, then the tail.
/// </summary>
public class CG_Play_Blocking_Msg {
  public int point;
  public short optionalSize;
  public byte[] optionalData;

  public CG_Play_Blocking_Msg() {
  }

  public void Read(MsgReader reader) {
    point = reader.readInt();
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(point);
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// Tail only.
/// </summary>
public class CG_Play_Dice_Msg {
  public short optionalSize;
  public byte[] optionalData;

  public CG_Play_Dice_Msg() {
  }

  public void Read(MsgReader reader) {
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// One int playCount, then the tail; its value is copied as given, with no range check.
/// </summary>
public class CG_Play_TurnTable_Msg {
  public int playCount;
  public short optionalSize;
  public byte[] optionalData;

  public CG_Play_TurnTable_Msg() {
  }

  public void Read(MsgReader reader) {
    playCount = reader.readInt();
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(playCount);
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// The wire order does not follow field declaration order. It runs modelId, status, teamId, an int
/// count, that many longs, and then the tail, even though heroKeyList is declared second.
/// </summary>
public class CG_Prepare_Team_Msg {
  public int modelId;
  /// <summary>
  /// Created with the instance so Write can always take Count. Read only appends to it.
  /// </summary>
  public List<long> heroKeyList = new List<long>();
  public int status;
  public long teamId;
  public short optionalSize;
  public byte[] optionalData;

  public CG_Prepare_Team_Msg() {
  }

  public void Read(MsgReader reader) {
    modelId = reader.readInt();
    // status is read before teamId and before the list, matching Write.
    status = reader.readInt();
    teamId = reader.readLong();
    {
      int a;
      int b;
      // The count is an int read from the stream. A zero or negative count adds nothing, and a
      // count of 2 reads the next two longs as keys.
      b = reader.readInt();
      for(a = 0;a < b;a++){
        // Add appends, so keys already in the list stay ahead of the decoded ones when Read runs
        // on an instance that was already filled.
        heroKeyList.Add(reader.readLong());
      }
    }
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(modelId);
    writer.writeInt(status);
    writer.writeLong(teamId);
    {
      int a;
      int b;
      // Count is taken once before the loop. For example, three keys write the int 3 and then
      // three longs.
      b = heroKeyList.Count;
      // The count must precede the keys, because Read uses it to decide how many longs to read.
      writer.writeInt(b);
      for(a = 0;a < b;a++){
        writer.writeLong(heroKeyList[a]);
      }
    }
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// One int waveId and then the tail, the same bytes as the leave-fight-scene message.
/// </summary>
public class CG_Pvp_CheckInfo_Msg {
  public int waveId;
  public short optionalSize;
  public byte[] optionalData;

  public CG_Pvp_CheckInfo_Msg() {
  }

  public void Read(MsgReader reader) {
    waveId = reader.readInt();
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    writer.writeInt(waveId);
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// One long heroKey, then the tail.
/// </summary>
public class CG_QuickDress_Equip_Msg {
  public long heroKey;
  public short optionalSize;
  public byte[] optionalData;

  public CG_QuickDress_Equip_Msg() {
  }

  public void Read(MsgReader reader) {
    heroKey = reader.readLong();
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    writer.writeLong(heroKey);
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// Tail only.
/// </summary>
public class CG_QuickGarrison_StationedInfo_Msg {
  public short optionalSize;
  public byte[] optionalData;

  public CG_QuickGarrison_StationedInfo_Msg() {
  }

  public void Read(MsgReader reader) {
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// Tail only, with the same layout as the garrison message above.
/// </summary>
public class CG_QuickIncome_StationedInfo_Msg {
  public short optionalSize;
  public byte[] optionalData;

  public CG_QuickIncome_StationedInfo_Msg() {
  }

  public void Read(MsgReader reader) {
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}

/// <summary>
/// One long equipKey, then the tail.
/// </summary>
public class CG_QuickStreng_Equip_Msg {
  public long equipKey;
  public short optionalSize;
  public byte[] optionalData;

  public CG_QuickStreng_Equip_Msg() {
  }

  public void Read(MsgReader reader) {
    equipKey = reader.readLong();
    optionalSize = reader.readShort();
    if(optionalSize > 0)
      optionalData = reader.readBytes(optionalSize);
  }

  public void Write(MsgWriter writer) {
    // equipKey is written as a long, matching readLong in Read, so the tail size starts right
    // after its bytes.
    writer.writeLong(equipKey);
    if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
      writer.writeShort(0);
    }else{
      writer.writeShort(optionalSize);
      writer.writeBytes(optionalData);
    }
  }
}
