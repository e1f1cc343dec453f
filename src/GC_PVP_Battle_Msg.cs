using System.Collections.Generic;

/// <summary>
/// PVP battle reply codec with a long run of fixed fields: three result ints, each side's name as a
/// UTF string with its level and image, four VIP display ints, then one RolePet per side,
/// count-prefixed hero lists for each side, a count-prefixed PVPBattleInfo list and the optional
/// trailer. Read and Write list the fields in one identical order, and since the strings and nested
/// records vary in length, any added or moved field must change both methods and the peer together.
/// </summary>
public class GC_PVP_Battle_Msg
{
	public int feedback;
	public int iswin;
	public int exp;
	public string myName;
	public int myLv;
	public int myImage;
	public string enemyName;
	public int enemyLv;
	public int enemyImage;
	public int showBuleVipState;
	public int showBuleVipLevel;
	public int showYellowVipState;
	public int showYellowVipLevel;
	/// <summary>
	/// Both RolePet fields are created with the object, so Read fills them in place and Write can
	/// call them directly.
	/// </summary>
	public RolePet myGodBeast = new RolePet ();
	public RolePet enemyGodBeast = new RolePet ();
	public List<HeroBean> myHeroList = new List<HeroBean> ();
	public List<HeroBean> enemyHeroList = new List<HeroBean> ();
	public List<PVPBattleInfo> battleInfoList = new List<PVPBattleInfo> ();

	public short optionalSize;
	public byte[] optionalData;
	public void Read (MsgReader reader)
	{
		feedback = reader.readInt();
		iswin = reader.readInt();
		exp = reader.readInt();
		// Names are read with readUTF and written with writeUTF, so both ends must agree on that
		// string format.
		myName = reader.readUTF();
		myLv = reader.readInt();
		myImage = reader.readInt();
		enemyName = reader.readUTF();
		enemyLv = reader.readInt();
		enemyImage = reader.readInt();
		showBuleVipState = reader.readInt();
		showBuleVipLevel = reader.readInt();
		showYellowVipState = reader.readInt();
		showYellowVipLevel = reader.readInt();
		myGodBeast.Read (reader);
		enemyGodBeast.Read (reader);
		// My side's heroes come before the enemy's, and each list carries its own count: two
		// heroes on one side and three on the other go out as counts 2 and 3, each followed by its
		// records.
		int myHeroListCount = reader.readInt();
		for (int i = 0; i < myHeroListCount; i++) {
			HeroBean _heroBean = new HeroBean ();
			_heroBean.Read (reader);
			myHeroList.Add(_heroBean);
		}
		int enemyHeroListCount = reader.readInt();
		for (int i = 0; i < enemyHeroListCount; i++) {
			HeroBean _heroBean = new HeroBean ();
			_heroBean.Read (reader);
			enemyHeroList.Add(_heroBean);
		}
		int battleInfoListCount = reader.readInt();
		for (int i = 0; i < battleInfoListCount; i++) {
			PVPBattleInfo _battleInfo = new PVPBattleInfo ();
			_battleInfo.Read (reader);
			battleInfoList.Add(_battleInfo);
		}
 
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeInt (feedback);
		writer.writeInt (iswin);
		writer.writeInt (exp);
		writer.writeUTF (myName);
		writer.writeInt (myLv);
		writer.writeInt (myImage);
		writer.writeUTF (enemyName);
		writer.writeInt (enemyLv);
		writer.writeInt (enemyImage);
		writer.writeInt (showBuleVipState);
		writer.writeInt (showBuleVipLevel);
		writer.writeInt (showYellowVipState);
		writer.writeInt (showYellowVipLevel);
		myGodBeast.Write (writer);
		enemyGodBeast.Write (writer);
		int myHeroListCount = myHeroList.Count;
		writer.writeInt(myHeroListCount);
		for (int i = 0; i < myHeroListCount; i++) {
			myHeroList[i].Write(writer);
		}
		int enemyHeroListCount = enemyHeroList.Count;
		writer.writeInt(enemyHeroListCount);
		for (int i = 0; i < enemyHeroListCount; i++) {
			enemyHeroList[i].Write(writer);
		}
		int battleInfoListCount = battleInfoList.Count;
		writer.writeInt(battleInfoListCount);
		for (int i = 0; i < battleInfoListCount; i++) {
			battleInfoList[i].Write(writer);
		}
 
 
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
