/*
 * Carries one contestant's profile across the message stream: role and club strings, level, vip,
 * image, battle value, buff and display fields, then two count-prefixed lists (ArenaHeroInfo
 * heroes and ContestBetting bets) and a short-prefixed byte block. ContestBattleInfo reads and
 * writes a list of these, so every byte this class consumes or emits shifts the fields after it in
 * the parent. Read and Write share one field order, including the byte-width isBuff and buffType
 * between the ints.
 */
using System.Collections.Generic;



public class ContestRoleInfo
{
    public long roleKey;  //角色key
    public string roleName;  //角色name
    public string clubName;  //公会名称
    public string clubFlag;  //公会旗帜
    public int roleLevel;  //角色等级
    public int roleVip;  //角色vip
    public int image;  //角色形象
    public long battlevalue;  //角色战力
    public int indexEliminate;  //index值
    public byte isBuff;  //1激活 0取消
    public byte buffType;  //buff类型（ContestBuff
    public int buffId;  //buffid
    public int showBuleVipState;
    public int showBuleVipLevel;
    public int showYellowVipState;
    public int showYellowVipLevel;
    public int petId;
    public int petFashionDressId;
    public int clickWonderfulCount;  //精彩点击次数
    public int givereward;  //送礼物奖励
    /// <summary>
    /// bettingCount is sent as its own field and is not derived from the betting list; the list
    /// length goes on the wire separately.
    /// </summary>
    public int bettingCount;  //下注次数
    public List<ArenaHeroInfo> heroInfoList = new List<ArenaHeroInfo>();
    public List<ContestBetting> betting = new List<ContestBetting>();
    //region  optional 

    public short optionalSize;
    public byte[] optionalData;

    public ContestRoleInfo()
    {
    }

    public void Read(MsgReader reader)
    {
        roleKey = reader.readLong();
        // The three strings go through readUTF in the same order Write uses with writeUTF;
        // reordering any of them swaps names on the far side.
        roleName = reader.readUTF();
        clubName = reader.readUTF();
        clubFlag = reader.readUTF();
        roleLevel = reader.readInt();
        roleVip = reader.readInt();
        image = reader.readInt();
        battlevalue = reader.readLong();
        indexEliminate = reader.readInt();
        // isBuff and buffType are single bytes, not ints, so changing either type changes the
        // position of everything that follows.
        isBuff = reader.readByte();
        buffType = reader.readByte();
        buffId = reader.readInt();
        showBuleVipState = reader.readInt();
        showBuleVipLevel = reader.readInt();
        showYellowVipState = reader.readInt();
        showYellowVipLevel = reader.readInt();
        petId = reader.readInt();
        petFashionDressId = reader.readInt();
        clickWonderfulCount = reader.readInt();
        givereward = reader.readInt();
        bettingCount = reader.readInt();
        // Hero entries come first, then bets; each list is prefixed by its int count, and a zero
        // or negative count reads none.
        int heroInfoListlen = reader.readInt();
        for (int heroInfoListSize = 0; heroInfoListSize < heroInfoListlen; heroInfoListSize++)
        {
            ArenaHeroInfo heroInfo = new ArenaHeroInfo();
            heroInfo.Read(reader);
            heroInfoList.Add(heroInfo);
        }
        int bettinglen = reader.readInt();
        for (int bettingSize = 0; bettingSize < bettinglen; bettingSize++)
        {
            ContestBetting contestBetting = new ContestBetting();
            contestBetting.Read(reader);
            // Both lists are appended to, not cleared, so a reused instance keeps its earlier
            // entries.
            betting.Add(contestBetting);
        }
        //region optional
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
               optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeLong(roleKey);
        writer.writeUTF(roleName);
        writer.writeUTF(clubName);
        writer.writeUTF(clubFlag);
        writer.writeInt(roleLevel);
        writer.writeInt(roleVip);
        writer.writeInt(image);
        writer.writeLong(battlevalue);
        writer.writeInt(indexEliminate);
        writer.writeByte(isBuff);
        writer.writeByte(buffType);
        writer.writeInt(buffId);
        writer.writeInt(showBuleVipState);
        writer.writeInt(showBuleVipLevel);
        writer.writeInt(showYellowVipState);
        writer.writeInt(showYellowVipLevel);
        writer.writeInt(petId);
        writer.writeInt(petFashionDressId);
        writer.writeInt(clickWonderfulCount);
        writer.writeInt(givereward);
        writer.writeInt(bettingCount);
        int heroInfoListlen = heroInfoList.Count;
        writer.writeInt(heroInfoListlen);
        for (int heroInfoListSize = 0; heroInfoListSize < heroInfoListlen; heroInfoListSize++)
        {
            heroInfoList[heroInfoListSize].Write(writer);
        }
        // The count written matches the loop bound, so the reader's loop consumes exactly these
        // entries.
        int bettinglen = betting.Count;
        writer.writeInt(bettinglen);
        for (int bettingSize = 0; bettingSize < bettinglen; bettingSize++)
        {
            betting[bettingSize].Write(writer);
        }
        //region optional
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
        {
              // A size that disagrees with the array, e.g. 2 with a 4-byte array, writes zero and
              // no bytes.
              writer.writeShort(0);
        }
        else
        {
             writer.writeShort(optionalSize);
             writer.writeBytes(optionalData);
        }
    }
}
