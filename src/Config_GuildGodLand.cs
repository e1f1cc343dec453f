/// <summary>
/// Each class here is a message record that decodes itself from a MsgReader and encodes itself to a
/// MsgWriter, one field at a time in a fixed order. Every class starts with an int feedback value
/// and ends with an optional byte block, sent as a short length followed by that many bytes.
/// Between these two, a class may hold fixed scalar fields, a nested record, or a counted list. A
/// list is sent as an int count followed by each element, and nested records and list elements use
/// their own Read and Write. Write emits exactly the sequence that Read consumes, so a message
/// written by one instance reads back into a fresh one, and any change to field order must be made
/// in both methods.
/// </summary>
public class GC_Arena_Apply_Msg {
    /// <summary>
    /// feedback is always the first field on the wire in every message here, so it is read and
    /// written before anything else.
    /// </summary>
    public int feedback;
    /// <summary>
    /// This is the length of the trailing block, either as received or as it should be sent. Zero
    /// or a negative value means no bytes follow.
    /// </summary>
    public short optionalSize;
    /// <summary>
    /// Read leaves this unchanged when the received length is zero or negative, so on a new
    /// instance it stays null.
    /// </summary>
    public byte[] optionalData;
    public GC_Arena_Apply_Msg() {
    }
    /// <summary>
    /// Fields are taken in wire order, and each read moves the reader past that field. If Read
    /// consumed a different sequence than Write produced, every later field would be taken from the
    /// wrong bytes.
    /// </summary>
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        optionalSize = reader.readShort();
        // A length of 0 or any negative short skips the byte read entirely, so optionalData keeps
        // its previous value.
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    /// <summary>
    /// Writes the same fields in the same order as Read, so the output round-trips through Read.
    /// </summary>
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        // The block is sent only when three things hold: the size is nonzero, the data is
        // non-null, and the array length equals the size. For example, optionalSize 4 with a
        // 3-byte array fails the length check, so only a short 0 is written. A negative size
        // always fails, because an array length is never negative.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            // Writing a length of 0 leaves the stream consistent, because Read then reads no bytes
            // for the block.
            writer.writeShort(0);
        } else {
            // The length and the bytes are written together, so the length a reader sees always
            // matches the bytes that follow it.
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_Arena_Embattle_Hero_Msg {
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;
    /// <summary>
    /// The list is created with the object, so Read can add to it and Write can read Count without
    /// a null check. Read adds entries without clearing the list, so only a fresh instance holds
    /// exactly the decoded entries.
    /// </summary>
    public System.Collections.Generic.List<ArenaEmbattleInfo> arenaEmbattleList = new System.Collections.Generic.List<ArenaEmbattleInfo>();
    public GC_Arena_Embattle_Hero_Msg() {
    }
    public void Read(MsgReader reader) {
        // The embattle list sits between feedback and the trailing block, so it must be decoded at
        // exactly this point.
        feedback = reader.readInt();
        {
            int i;
            // The int count gives the number of entries that follow. A count of zero or any
            // negative count skips the loop and leaves the list as it was.
            int count = reader.readInt();
            i = 0;
            for (; i < count; i++) {
                // Each entry is a new object that reads all of its own fields from the shared
                // reader before the next entry starts.
                ArenaEmbattleInfo item = new ArenaEmbattleInfo();
                item.Read(reader);
                arenaEmbattleList.Add(item);
            }
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        int i;
        // Count is read once, and that value is both written and used as the loop bound, so the
        // count prefix always matches the number of entries encoded. For example, three entries
        // give an int 3 followed by three encoded entries.
        int count = arenaEmbattleList.Count;
        writer.writeInt(count);
        for (i = 0; i < count; i++) {
            arenaEmbattleList[i].Write(writer);
        }
        // This uses the same three-part guard as the other messages, so a mismatched block becomes
        // a bare zero length.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_Arena_Enter_New_Msg {
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;
    public GC_Arena_Enter_New_Msg() {
    }
    /// <summary>
    /// The layout is just feedback plus the trailing block, the same as the arena apply message, so
    /// the bytes alone do not show which of the two was sent.
    /// </summary>
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        // A null optionalData with a nonzero optionalSize still produces a valid message, because
        // the guard writes a zero length.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_Arena_History_Msg {
    public int feedback;
    public int rank;
    public int upRank;
    public int diamond;
    public short optionalSize;
    public byte[] optionalData;
    public GC_Arena_History_Msg() {
    }
    /// <summary>
    /// Four ints come before the block length, in the order feedback, rank, upRank, diamond. They
    /// share one type, so swapping any two reads would exchange their values without any error.
    /// </summary>
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        rank = reader.readInt();
        upRank = reader.readInt();
        diamond = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    /// <summary>
    /// Writes the four ints in the same order as Read, then the guarded block.
    /// </summary>
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        writer.writeInt(rank);
        writer.writeInt(upRank);
        writer.writeInt(diamond);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_Arena_Not_Apply_Msg {
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;
    public GC_Arena_Not_Apply_Msg() {
    }
    /// <summary>
    /// As in the other minimal messages, only feedback and the optional block are on the wire.
    /// </summary>
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_Arena_Worship_Msg {
    public int feedback;
    public int gold;
    public short optionalSize;
    public byte[] optionalData;
    public GC_Arena_Worship_Msg() {
    }
    /// <summary>
    /// gold is read directly after feedback and before the block length. Dropping it would make the
    /// block length be read from gold's bytes.
    /// </summary>
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        gold = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        // gold is written in the same position that Read expects it.
        writer.writeInt(gold);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_Awaken_Hero_Msg {
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;
    /// <summary>
    /// Holds the decoded rewards. It is created with the object, and Read only adds to it.
    /// </summary>
    public System.Collections.Generic.List<RewardData> ItemData = new System.Collections.Generic.List<RewardData>();
    public GC_Awaken_Hero_Msg() {
    }
    /// <summary>
    /// The wire order is feedback, then the reward count and entries, then the optional block.
    /// </summary>
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        {
            int i;
            int count = reader.readInt();
            i = 0;
            for (; i < count; i++) {
                // Each RewardData decodes its own fields, so the size of each entry is whatever
                // its Read consumes.
                RewardData item = new RewardData();
                item.Read(reader);
                ItemData.Add(item);
            }
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        int i;
        // An empty list is written as a count of 0 with no entries, and Read turns that back into
        // an empty list.
        int count = ItemData.Count;
        writer.writeInt(count);
        for (i = 0; i < count; i++) {
            ItemData[i].Write(writer);
        }
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_Awaken_Hero_Show_Reward_Msg {
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;
    /// <summary>
    /// This message has the same wire layout as the awaken-hero message: feedback, a RewardData
    /// list, and the block.
    /// </summary>
    public System.Collections.Generic.List<RewardData> ItemData = new System.Collections.Generic.List<RewardData>();
    public GC_Awaken_Hero_Show_Reward_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        {
            int i;
            // A negative count read here adds nothing, because the loop condition fails at once.
            int count = reader.readInt();
            i = 0;
            for (; i < count; i++) {
                RewardData item = new RewardData();
                item.Read(reader);
                ItemData.Add(item);
            }
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        int i;
        // The count is taken from the list as it is when Write starts, so changes made to the list
        // after this point are not written.
        int count = ItemData.Count;
        writer.writeInt(count);
        for (i = 0; i < count; i++) {
            ItemData[i].Write(writer);
        }
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_Award_GoldTree_Msg {
    public int feedback;
    /// <summary>
    /// treeLv sits between feedback and the block length on the wire.
    /// </summary>
    public int treeLv;
    public short optionalSize;
    public byte[] optionalData;
    public GC_Award_GoldTree_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        // treeLv must be read before the short block length, because Write puts it in that order.
        treeLv = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        writer.writeInt(treeLv);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_Award_LevelUpFund_Msg {
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;
    /// <summary>
    /// The nested record is created with the object, so Read fills it in place. Write only meets a
    /// null here if a caller has assigned one.
    /// </summary>
    public FundRewardInfo fundRewardInfo = new FundRewardInfo();
    public GC_Award_LevelUpFund_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        // The nested record reads its own fields between feedback and the block length. How many
        // bytes it takes depends entirely on its Read.
        fundRewardInfo.Read(reader);
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        // The nested record's Write must emit what its Read expects, or the block length that
        // follows will be read from the wrong position.
        fundRewardInfo.Write(writer);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_Aync_Request_Msg {
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;
    /// <summary>
    /// Entries are bare shorts, with no per-entry record around them.
    /// </summary>
    public System.Collections.Generic.List<short> requestIdList = new System.Collections.Generic.List<short>();
    public GC_Aync_Request_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        {
            int i;
            int count = reader.readInt();
            i = 0;
            for (; i < count; i++) {
                // Each loop pass reads one short straight into the list.
                requestIdList.Add(reader.readShort());
            }
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        int i;
        int count = requestIdList.Count;
        // For example, ids 5 and 9 are written as int 2, short 5, short 9, then the block.
        writer.writeInt(count);
        for (i = 0; i < count; i++) {
            writer.writeShort(requestIdList[i]);
        }
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_Ballot_Msg {
    public int feedback;
    public int canBallot;
    public int isBest;
    public int curTimes;
    public short optionalSize;
    public byte[] optionalData;
    public System.Collections.Generic.List<BallotBean> BallotsList = new System.Collections.Generic.List<BallotBean>();
    public GC_Ballot_Msg() {
    }
    /// <summary>
    /// Four ints come first (feedback, canBallot, isBest, curTimes), then the ballot list, then the
    /// block.
    /// </summary>
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        canBallot = reader.readInt();
        isBest = reader.readInt();
        curTimes = reader.readInt();
        {
            int i;
            // The ballot count is read only after all four scalar ints, so it depends on the
            // scalar reads consuming exactly four ints.
            int count = reader.readInt();
            i = 0;
            for (; i < count; i++) {
                BallotBean item = new BallotBean();
                item.Read(reader);
                BallotsList.Add(item);
            }
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        writer.writeInt(canBallot);
        writer.writeInt(isBest);
        writer.writeInt(curTimes);
        int i;
        // The scalars are written before the count, in the same order that Read takes them.
        int count = BallotsList.Count;
        writer.writeInt(count);
        for (i = 0; i < count; i++) {
            BallotsList[i].Write(writer);
        }
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_BlackMarketeer_List_Msg {
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;
    /// <summary>
    /// Holds the decoded entries. Read adds to this list and never clears it.
    /// </summary>
    public System.Collections.Generic.List<BlackMarketeerInfo> BlackMarketeerInfoList = new System.Collections.Generic.List<BlackMarketeerInfo>();
    public GC_BlackMarketeer_List_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        {
            int i;
            // Each counted entry is a BlackMarketeerInfo that reads its own fields.
            int count = reader.readInt();
            i = 0;
            for (; i < count; i++) {
                BlackMarketeerInfo item = new BlackMarketeerInfo();
                item.Read(reader);
                BlackMarketeerInfoList.Add(item);
            }
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        int i;
        // An empty list produces just an int 0 before the block.
        int count = BlackMarketeerInfoList.Count;
        writer.writeInt(count);
        for (i = 0; i < count; i++) {
            BlackMarketeerInfoList[i].Write(writer);
        }
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_Boss_battle_Msg {
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;
    public GC_Boss_battle_Msg() {
    }
    /// <summary>
    /// Only feedback and the optional block are read.
    /// </summary>
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_Boss_battle_reward_Msg {
    public int feedback;
    public int bossId;
    public int gold;
    /// <summary>
    /// hurt is the only long in this message. The other scalars are ints.
    /// </summary>
    public long hurt;
    public int lastkill;
    public short optionalSize;
    public byte[] optionalData;
    public GC_Boss_battle_reward_Msg() {
    }
    /// <summary>
    /// The order is feedback, bossId, gold, hurt, lastkill. Reading hurt with an int reader would
    /// shift lastkill and the block length.
    /// </summary>
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        bossId = reader.readInt();
        gold = reader.readInt();
        hurt = reader.readLong();
        lastkill = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        writer.writeInt(bossId);
        writer.writeInt(gold);
        // hurt is written with writeLong to match the readLong in Read.
        writer.writeLong(hurt);
        writer.writeInt(lastkill);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_Buy_BattleCount_Msg {
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;
    public GC_Buy_BattleCount_Msg() {
    }
    public void Read(MsgReader reader) {
        // Only feedback and the optional block are carried.
        feedback = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_Buy_BlackMarketeer_Msg {
    public int feedback;
    /// <summary>
    /// shopid is the only scalar between feedback and the block.
    /// </summary>
    public int shopid;
    public short optionalSize;
    public byte[] optionalData;
    public GC_Buy_BlackMarketeer_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        // shopid is read before the block length, matching the position Write gives it.
        shopid = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        writer.writeInt(shopid);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_Buy_Favorable_Item_Msg {
    public int feedback;
    /// <summary>
    /// buyNum follows feedback directly.
    /// </summary>
    public int buyNum;
    public short optionalSize;
    public byte[] optionalData;
    public GC_Buy_Favorable_Item_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        // buyNum must be read before the short block length.
        buyNum = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        writer.writeInt(buyNum);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_Buy_Fight_Boss_Msg {
    public int feedback;
    /// <summary>
    /// buNum and fightNum follow feedback, in that order, and both are ints.
    /// </summary>
    public int buNum;
    public int fightNum;
    public short optionalSize;
    public byte[] optionalData;
    public GC_Buy_Fight_Boss_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        // The two ints are read in the order buNum then fightNum, and Write uses the same order.
        buNum = reader.readInt();
        fightNum = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        writer.writeInt(buNum);
        writer.writeInt(fightNum);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_Buy_Mall_Msg {
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;
    /// <summary>
    /// The nested mall record is created with the object and is filled in place by Read.
    /// </summary>
    public MallInfo mallInfo = new MallInfo();
    public GC_Buy_Mall_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        // mallInfo consumes its own fields here, between feedback and the block length.
        mallInfo.Read(reader);
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        // mallInfo encodes itself at the same position that Read expects it.
        mallInfo.Write(writer);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_Buy_MysteryShop_Msg {
    public int feedback;
    /// <summary>
    /// shopid is the single scalar after feedback.
    /// </summary>
    public int shopid;
    public short optionalSize;
    public byte[] optionalData;
    public GC_Buy_MysteryShop_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        // shopid is read before the block length, matching Write.
        shopid = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        writer.writeInt(shopid);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_Buy_Precious_Msg {
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;
    public GC_Buy_Precious_Msg() {
    }
    public void Read(MsgReader reader) {
        // Only feedback and the optional block are read.
        feedback = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_Buy_SpecialPriceShop_Msg {
    public int feedback;
    /// <summary>
    /// shopType is a plain int that comes before the nested shop record on the wire.
    /// </summary>
    public int shopType;
    public short optionalSize;
    public byte[] optionalData;
    public SpecialPriceShopInfo specialPriceShopInfo = new SpecialPriceShopInfo();
    public GC_Buy_SpecialPriceShop_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        shopType = reader.readInt();
        // The nested record is read after shopType. Reversing these two steps in either Read or
        // Write would misalign the whole message.
        specialPriceShopInfo.Read(reader);
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        writer.writeInt(shopType);
        // Write follows the same order: shopType first, then the nested record.
        specialPriceShopInfo.Write(writer);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_Buy_Treasure_Msg {
    public int feedback;
    public int buyNum;
    public int treasure;
    /// <summary>
    /// lastTime is a long, while buyNum and treasure are ints.
    /// </summary>
    public long lastTime;
    public short optionalSize;
    public byte[] optionalData;
    public GC_Buy_Treasure_Msg() {
    }
    public void Read(MsgReader reader) {
        // The order is feedback, buyNum, treasure, lastTime, then the block. Only lastTime uses
        // the long reader.
        feedback = reader.readInt();
        buyNum = reader.readInt();
        treasure = reader.readInt();
        lastTime = reader.readLong();
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        writer.writeInt(buyNum);
        writer.writeInt(treasure);
        // lastTime is written with writeLong to match readLong in Read.
        writer.writeLong(lastTime);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_Cancle_ViceLead_Msg {
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;
    public GC_Cancle_ViceLead_Msg() {
    }
    public void Read(MsgReader reader) {
        // Only feedback and the optional block are read.
        feedback = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_Challenge_GoldTree_Msg {
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;
    public GC_Challenge_GoldTree_Msg() {
    }
    public void Read(MsgReader reader) {
        // The wire layout here is again just feedback followed by the optional block.
        feedback = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_Change_Battle_Array_Msg {
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;
    public GC_Change_Battle_Array_Msg() {
    }
    public void Read(MsgReader reader) {
        // Only feedback and the optional block are read.
        feedback = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_Change_HeadIcon_Msg {
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;
    public GC_Change_HeadIcon_Msg() {
    }
    public void Read(MsgReader reader) {
        // Only feedback and the optional block are read.
        feedback = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_Change_Hero_Msg {
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;
    public GC_Change_Hero_Msg() {
    }
    public void Read(MsgReader reader) {
        // Only feedback and the optional block are read.
        feedback = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_Change_On_Hook_WaveId_Msg {
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;
    public GC_Change_On_Hook_WaveId_Msg() {
    }
    public void Read(MsgReader reader) {
        // Only feedback and the optional block are read.
        feedback = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_ChargeFee_Time_Msg {
    public int feedback;
    /// <summary>
    /// chargeFeeTime is the message's only scalar after feedback, and it is a long.
    /// </summary>
    public long chargeFeeTime;
    public short optionalSize;
    public byte[] optionalData;
    public GC_ChargeFee_Time_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        // chargeFeeTime is read with the long reader before the block length. Using the int reader
        // would leave the block length misread.
        chargeFeeTime = reader.readLong();
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        // Written with writeLong to match Read.
        writer.writeLong(chargeFeeTime);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_Charge_Direct_Msg {
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;
    public GC_Charge_Direct_Msg() {
    }
    public void Read(MsgReader reader) {
        // Only feedback and the optional block are read.
        feedback = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_Charge_First_Double_Msg {
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;
    /// <summary>
    /// Holds the decoded entries, which are appended in the order they appear on the wire.
    /// </summary>
    public System.Collections.Generic.List<ChargeFirstDoubleInfo> chargeFirstDoubleList = new System.Collections.Generic.List<ChargeFirstDoubleInfo>();
    public GC_Charge_First_Double_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        {
            int i;
            // The count comes straight after feedback. Zero or a negative value adds no entries.
            int count = reader.readInt();
            i = 0;
            for (; i < count; i++) {
                ChargeFirstDoubleInfo item = new ChargeFirstDoubleInfo();
                item.Read(reader);
                chargeFirstDoubleList.Add(item);
            }
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        int i;
        // The entry count is written before the entries, so Read knows how many to decode.
        int count = chargeFirstDoubleList.Count;
        writer.writeInt(count);
        for (i = 0; i < count; i++) {
            chargeFirstDoubleList[i].Write(writer);
        }
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_Charge_First_Msg {
    public int feedback;
    /// <summary>
    /// chargeFirst is an int between feedback and the block.
    /// </summary>
    public int chargeFirst;
    public short optionalSize;
    public byte[] optionalData;
    public GC_Charge_First_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        // chargeFirst must be read before the short block length.
        chargeFirst = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        writer.writeInt(chargeFirst);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_Charge_Info_Msg {
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;
    public GC_Charge_Info_Msg() {
    }
    public void Read(MsgReader reader) {
        // Only feedback and the optional block are read.
        feedback = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_Check_Charge_Status_Msg {
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;
    /// <summary>
    /// The list is created with the object. Read appends decoded entries and does not clear it
    /// first.
    /// </summary>
    public System.Collections.Generic.List<ChargeStateInfo> chargeNoStateInfoList = new System.Collections.Generic.List<ChargeStateInfo>();
    public GC_Check_Charge_Status_Msg() {
    }
    public void Read(MsgReader reader) {
        feedback = reader.readInt();
        {
            int i;
            // The int count decides how many ChargeStateInfo entries are decoded before the block
            // length.
            int count = reader.readInt();
            i = 0;
            for (; i < count; i++) {
                ChargeStateInfo item = new ChargeStateInfo();
                item.Read(reader);
                chargeNoStateInfoList.Add(item);
            }
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        int i;
        // For example, two entries give an int 2, then each entry's own encoding, then the guarded
        // block.
        int count = chargeNoStateInfoList.Count;
        writer.writeInt(count);
        for (i = 0; i < count; i++) {
            chargeNoStateInfoList[i].Write(writer);
        }
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
public class GC_Check_Fight_Msg {
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;
    public GC_Check_Fight_Msg() {
    }
    public void Read(MsgReader reader) {
        // Only feedback and the optional block are read.
        feedback = reader.readInt();
        optionalSize = reader.readShort();
        if (optionalSize > 0) {
            optionalData = reader.readBytes(optionalSize);
        }
    }
    public void Write(MsgWriter writer) {
        writer.writeInt(feedback);
        // As in every message here, a block whose size and data disagree is sent as a zero length
        // with no bytes.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort(0);
        } else {
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }
}
