/*
 * Defines message classes that each convert one fixed record layout to and from a MsgReader or
 * MsgWriter stream. Every class has the same shape: an int feedback first, then its own fields in
 * declaration order, and last a short-prefixed tail of raw optional bytes. Those fields are
 * scalars, nested objects that read and write themselves, or lists prefixed by an int count. Read
 * and Write visit fields in the same order, so the position of each field on the stream is fixed
 * by the order of statements, and inserting, removing or reordering one line shifts every later
 * field for whoever reads the other end. The classes share no state: each object's fields are
 * filled by Read or set by a caller before Write.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Carries an operType int and a ClubGiftInfoBean between the leading feedback and the optional
/// tail; the bean is created with the object, so Read fills it in place and Write finds it non-null
/// unless a caller replaces it with null.
/// </summary>
public class GC_Update_ClubGiftInfo_Msg
{
    /// <summary>
    /// First value of every message in this file, read and written before any other field.
    /// </summary>
    public int feedback;
    public int operType;
    public ClubGiftInfoBean myGiftInfoList = new ClubGiftInfoBean();
    /// <summary>
    /// Length of the optional tail as it came off the stream; Read fetches bytes only when it is
    /// above zero, and Write sends it only when it equals optionalData.Length.
    /// </summary>
    public short optionalSize;
    /// <summary>
    /// Raw tail bytes, null until Read sees a positive optionalSize; nothing in these classes
    /// interprets them.
    /// </summary>
    public byte[] optionalData;

    public GC_Update_ClubGiftInfo_Msg ()
    {
    }

    public void Read (MsgReader reader)
    {
        // feedback and operType are consumed strictly in this order; swapping the two reads would
        // silently exchange their values, since both are plain ints.
        feedback = reader.readInt ();
        operType = reader.readInt ();
        // The nested bean consumes its own bytes from the same reader, so the tail length is read
        // only after the bean has finished.
        myGiftInfoList.Read (reader);
        optionalSize = reader.readShort ();
        // A zero or negative size reads nothing and leaves optionalData as it was, null on a fresh
        // object; a size of 5 reads exactly the next 5 bytes.
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt (feedback);
        writer.writeInt (operType);
        myGiftInfoList.Write (writer);
        // Writes the tail only when size and array agree; otherwise it sends a 0 length and drops
        // the bytes. For example, optionalSize 4 with a 4-byte array writes 4 then the bytes,
        // while optionalSize 4 with a 3-byte array, a null array, or any negative optionalSize
        // writes just 0, because a negative value can never equal an array length.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            // The length goes out before the bytes so that Read's readShort followed by readBytes
            // consumes exactly this pair.
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
/// <summary>
/// Same layout as the class above without operType: feedback, a MyClubInfoBean, then the optional
/// tail.
/// </summary>
public class GC_Update_Club_Info_Msg
{
    public int feedback;
    public MyClubInfoBean clubInfo = new MyClubInfoBean();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Update_Club_Info_Msg ()
    {
    }

    public void Read (MsgReader reader)
    {
        feedback = reader.readInt ();
        // clubInfo is created in the field initializer, so Read overwrites its contents rather
        // than allocating a new object.
        clubInfo.Read (reader);
        optionalSize = reader.readShort ();
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt (feedback);
        clubInfo.Write (writer);
        // A 0 length is written whenever optionalSize is zero, optionalData is null, or the two
        // disagree, so Read on the other side then skips the tail entirely.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
/// <summary>
/// feedback, one LogInfoBean, then the optional tail; the bean sits at a fixed offset of one int
/// after the start.
/// </summary>
public class GC_Update_Club_Log_Info_Msg
{
    public int feedback;
    public LogInfoBean logInfo = new LogInfoBean();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Update_Club_Log_Info_Msg ()
    {
    }

    public void Read (MsgReader reader)
    {
        feedback = reader.readInt ();
        // The bean must finish reading before readShort, because the tail length sits directly
        // after the bean's last byte.
        logInfo.Read (reader);
        optionalSize = reader.readShort ();
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt (feedback);
        logInfo.Write (writer);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
/// <summary>
/// feedback, one NoticeInfoBean, then the optional tail, mirrored one for one between Read and
/// Write.
/// </summary>
public class GC_Update_Club_Notice_Info_Msg
{
    public int feedback;
    public NoticeInfoBean noticeInfo = new NoticeInfoBean();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Update_Club_Notice_Info_Msg ()
    {
    }

    public void Read (MsgReader reader)
    {
        feedback = reader.readInt ();
        noticeInfo.Read (reader);
        optionalSize = reader.readShort ();
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt (feedback);
        // Written at the same point Read consumes it, between feedback and the tail length.
        noticeInfo.Write (writer);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
/// <summary>
/// Holds a single long after feedback; no nested objects, so the whole layout is int, long, short
/// length and optional bytes.
/// </summary>
public class GC_Update_FightPower_Msg
{
    public int feedback;
    public long fightPower;
    public short optionalSize;
    public byte[] optionalData;

    public GC_Update_FightPower_Msg ()
    {
    }

    public void Read (MsgReader reader)
    {
        feedback = reader.readInt ();
        // Read with readLong, so Write must use writeLong at the same position to keep the field
        // width aligned for later fields.
        fightPower = reader.readLong ();
        optionalSize = reader.readShort ();
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt (feedback);
        // Mirrors the readLong in Read; writing this with writeInt would shorten the record and
        // misplace the tail length.
        writer.writeLong (fightPower);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
/// <summary>
/// feedback, then a count-prefixed list of Flag records, then the optional tail.
/// </summary>
public class GC_Update_FlagList_Msg
{
    public int feedback;
    public List<Flag> flagList = new List<Flag>();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Update_FlagList_Msg ()
    {
    }

    public void Read (MsgReader reader)
    {
        feedback = reader.readInt ();
        // The count is an int read before any element; a zero or negative count skips the loop and
        // leaves the list unchanged.
        int listCount = reader.readInt ();
        int idx;
        for(idx = 0; idx < listCount; idx++){
            // Each element is a fresh Flag that reads itself and is appended; the list is not
            // cleared first, so a second Read on the same instance adds after the earlier entries.
            Flag temp = new Flag();
            temp.Read(reader);
            flagList.Add(temp);
        }
        optionalSize = reader.readShort ();
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt (feedback);
        int idx;
        // The count is taken once and written ahead of the elements so the reader knows how many
        // Flag records follow; three flags write 3 and then three Flag records.
        int listCount = flagList.Count;
        writer.writeInt (listCount);
        for(idx = 0; idx < listCount; idx++){
            flagList[idx].Write(writer);
        }
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
/// <summary>
/// feedback, operType and a RoleGiftInfoBean, then the optional tail; the same field order as the
/// first class but with a different bean type.
/// </summary>
public class GC_Update_GetClubGift_Msg
{
    public int feedback;
    public int operType;
    public RoleGiftInfoBean roleGiftInfoList = new RoleGiftInfoBean();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Update_GetClubGift_Msg ()
    {
    }

    public void Read (MsgReader reader)
    {
        feedback = reader.readInt ();
        // operType is read between feedback and the bean, and Write emits it at the same position.
        operType = reader.readInt ();
        roleGiftInfoList.Read (reader);
        optionalSize = reader.readShort ();
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt (feedback);
        writer.writeInt (operType);
        roleGiftInfoList.Write (writer);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
/// <summary>
/// feedback, a count-prefixed list of HeroFateMsgBean, then the optional tail.
/// </summary>
public class GC_Update_HeroFate_Info_Msg
{
    public int feedback;
    public List<HeroFateMsgBean> updateHeroFateList = new List<HeroFateMsgBean>();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Update_HeroFate_Info_Msg ()
    {
    }

    public void Read (MsgReader reader)
    {
        feedback = reader.readInt ();
        int listCount = reader.readInt ();
        int idx;
        // Reads listCount elements in stream order and appends them, so list index 0 is the first
        // record after the count.
        for(idx = 0; idx < listCount; idx++){
            HeroFateMsgBean temp = new HeroFateMsgBean();
            temp.Read(reader);
            updateHeroFateList.Add(temp);
        }
        optionalSize = reader.readShort ();
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt (feedback);
        int idx;
        // An empty list still writes a 0 count, which makes Read's loop run zero times on the
        // other side.
        int listCount = updateHeroFateList.Count;
        writer.writeInt (listCount);
        for(idx = 0; idx < listCount; idx++){
            updateHeroFateList[idx].Write(writer);
        }
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
/// <summary>
/// feedback, a count-prefixed list of HeroFragmentMsgBean, then the optional tail; same list
/// handling as the hero fate message.
/// </summary>
public class GC_Update_HeroFragment_Info_Msg
{
    public int feedback;
    public List<HeroFragmentMsgBean> updateHeroFragmentList = new List<HeroFragmentMsgBean>();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Update_HeroFragment_Info_Msg ()
    {
    }

    public void Read (MsgReader reader)
    {
        feedback = reader.readInt ();
        // The element count comes off the stream as an int; each iteration consumes one
        // HeroFragmentMsgBean's worth of bytes.
        int listCount = reader.readInt ();
        int idx;
        for(idx = 0; idx < listCount; idx++){
            HeroFragmentMsgBean temp = new HeroFragmentMsgBean();
            temp.Read(reader);
            updateHeroFragmentList.Add(temp);
        }
        optionalSize = reader.readShort ();
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt (feedback);
        int idx;
        // The count is written before the records so that the reading side can size its loop
        // before reading any element.
        int listCount = updateHeroFragmentList.Count;
        writer.writeInt (listCount);
        for(idx = 0; idx < listCount; idx++){
            updateHeroFragmentList[idx].Write(writer);
        }
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
/// <summary>
/// feedback, a single byte, then the optional tail.
/// </summary>
public class GC_Update_Level_Recommend_Msg
{
    public int feedback;
    public byte lvRecommend;
    public short optionalSize;
    public byte[] optionalData;

    public GC_Update_Level_Recommend_Msg ()
    {
    }

    public void Read (MsgReader reader)
    {
        feedback = reader.readInt ();
        // A single byte is read here, so the tail length begins one byte after feedback ends.
        lvRecommend = reader.readByte ();
        optionalSize = reader.readShort ();
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt (feedback);
        // Written with writeByte to match Read's readByte; any wider write would shift the tail
        // length.
        writer.writeByte (lvRecommend);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
/// <summary>
/// feedback and one int scoreId, then the optional tail.
/// </summary>
public class GC_Update_LimitRecruitGetScore_Msg
{
    public int feedback;
    public int scoreId;
    public short optionalSize;
    public byte[] optionalData;

    public GC_Update_LimitRecruitGetScore_Msg ()
    {
    }

    public void Read (MsgReader reader)
    {
        feedback = reader.readInt ();
        // scoreId immediately follows feedback; both are ints, so their order alone distinguishes
        // them on the stream.
        scoreId = reader.readInt ();
        optionalSize = reader.readShort ();
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt (feedback);
        writer.writeInt (scoreId);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
/// <summary>
/// feedback, a count-prefixed list of LimitRecruitRankBean, one LimitRecruitMyRankInfoBean, then
/// the optional tail.
/// </summary>
public class GC_Update_LimitRecruitRank_Msg
{
    public int feedback;
    public List<LimitRecruitRankBean> limitRecruitRankRewardList = new List<LimitRecruitRankBean>();
    public LimitRecruitMyRankInfoBean limitRecruitMyRankInfoBean = new LimitRecruitMyRankInfoBean();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Update_LimitRecruitRank_Msg ()
    {
    }

    public void Read (MsgReader reader)
    {
        feedback = reader.readInt ();
        // The count applies only to the list; the single bean after it is not counted.
        int listCount = reader.readInt ();
        int idx;
        for(idx = 0; idx < listCount; idx++){
            LimitRecruitRankBean temp = new LimitRecruitRankBean();
            temp.Read(reader);
            limitRecruitRankRewardList.Add(temp);
        }
        // The single bean follows the whole list, so its bytes begin only after listCount elements
        // have been consumed; a wrong count would make it start mid-record.
        limitRecruitMyRankInfoBean.Read (reader);
        optionalSize = reader.readShort ();
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt (feedback);
        int idx;
        int listCount = limitRecruitRankRewardList.Count;
        writer.writeInt (listCount);
        for(idx = 0; idx < listCount; idx++){
            limitRecruitRankRewardList[idx].Write(writer);
        }
        // Written after every list element, matching the position where Read expects it.
        limitRecruitMyRankInfoBean.Write (writer);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
/// <summary>
/// feedback, one MonthCardInfo object, then the optional tail.
/// </summary>
public class GC_Update_MonthCard_Info_Msg
{
    public int feedback;
    public MonthCardInfo monthCardList = new MonthCardInfo();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Update_MonthCard_Info_Msg ()
    {
    }

    public void Read (MsgReader reader)
    {
        feedback = reader.readInt ();
        // Although named as a list, this field is one MonthCardInfo that reads itself, with no
        // count prefix at this level.
        monthCardList.Read (reader);
        optionalSize = reader.readShort ();
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt (feedback);
        monthCardList.Write (writer);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
/// <summary>
/// feedback, one MyGiftInfoBean, then the optional tail.
/// </summary>
public class GC_Update_MyGetClubGift_Msg
{
    public int feedback;
    public MyGiftInfoBean clubGiftInfoList = new MyGiftInfoBean();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Update_MyGetClubGift_Msg ()
    {
    }

    public void Read (MsgReader reader)
    {
        feedback = reader.readInt ();
        // A single nested object, with no count written or read at this level.
        clubGiftInfoList.Read (reader);
        optionalSize = reader.readShort ();
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt (feedback);
        clubGiftInfoList.Write (writer);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
/// <summary>
/// feedback, one MyInfoBean, then the optional tail.
/// </summary>
public class GC_Update_My_Club_Info_Msg
{
    public int feedback;
    public MyInfoBean myInfo = new MyInfoBean();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Update_My_Club_Info_Msg ()
    {
    }

    public void Read (MsgReader reader)
    {
        feedback = reader.readInt ();
        // myInfo is filled in place; the object created by the field initializer is reused.
        myInfo.Read (reader);
        optionalSize = reader.readShort ();
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt (feedback);
        myInfo.Write (writer);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
/// <summary>
/// feedback, one OffOnBean, then the optional tail.
/// </summary>
public class GC_Update_Offon_Msg
{
    public int feedback;
    public OffOnBean offOnDataList = new OffOnBean();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Update_Offon_Msg ()
    {
    }

    public void Read (MsgReader reader)
    {
        feedback = reader.readInt ();
        // A single OffOnBean, not a counted list, despite the field name.
        offOnDataList.Read (reader);
        optionalSize = reader.readShort ();
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt (feedback);
        offOnDataList.Write (writer);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
/// <summary>
/// feedback, a count-prefixed list of OpenFunctionBean, then the optional tail.
/// </summary>
public class GC_Update_OpenFunction_Msg
{
    public int feedback;
    public List<OpenFunctionBean> openFunctionList = new List<OpenFunctionBean>();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Update_OpenFunction_Msg ()
    {
    }

    public void Read (MsgReader reader)
    {
        feedback = reader.readInt ();
        // Each of the listCount iterations creates, reads and appends one OpenFunctionBean;
        // earlier contents of the list are kept.
        int listCount = reader.readInt ();
        int idx;
        for(idx = 0; idx < listCount; idx++){
            OpenFunctionBean temp = new OpenFunctionBean();
            temp.Read(reader);
            openFunctionList.Add(temp);
        }
        optionalSize = reader.readShort ();
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt (feedback);
        int idx;
        // Writes Count and then each element in list order, so Read rebuilds the same order.
        int listCount = openFunctionList.Count;
        writer.writeInt (listCount);
        for(idx = 0; idx < listCount; idx++){
            openFunctionList[idx].Write(writer);
        }
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
/// <summary>
/// feedback, one Pet object, then the optional tail.
/// </summary>
public class GC_Update_PetList_Msg
{
    public int feedback;
    public Pet pet = new Pet();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Update_PetList_Msg ()
    {
    }

    public void Read (MsgReader reader)
    {
        feedback = reader.readInt ();
        // A single Pet reads itself; no count precedes it.
        pet.Read (reader);
        optionalSize = reader.readShort ();
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt (feedback);
        pet.Write (writer);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
/// <summary>
/// feedback, one PhysicalInfo, then the optional tail.
/// </summary>
public class GC_Update_Physical_Msg
{
    public int feedback;
    public PhysicalInfo physicalInfo = new PhysicalInfo();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Update_Physical_Msg ()
    {
    }

    public void Read (MsgReader reader)
    {
        feedback = reader.readInt ();
        // PhysicalInfo consumes its own bytes before the tail length is read.
        physicalInfo.Read (reader);
        optionalSize = reader.readShort ();
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt (feedback);
        physicalInfo.Write (writer);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
/// <summary>
/// feedback, one RoleResBean, then the optional tail.
/// </summary>
public class GC_Update_RoleRes_Msg
{
    public int feedback;
    public RoleResBean roleResBean= new RoleResBean();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Update_RoleRes_Msg ()
    {
    }

    public void Read (MsgReader reader)
    {
        feedback = reader.readInt ();
        // roleResBean is filled in place from the reader at the position right after feedback.
        roleResBean.Read (reader);
        optionalSize = reader.readShort ();
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt (feedback);
        roleResBean.Write (writer);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
/// <summary>
/// feedback, one RoleWarBean, then the optional tail.
/// </summary>
public class GC_Update_RoleWar_Msg
{
    public int feedback;
    public RoleWarBean roleWarBean= new RoleWarBean();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Update_RoleWar_Msg ()
    {
    }

    public void Read (MsgReader reader)
    {
        feedback = reader.readInt ();
        // The nested bean reads itself between feedback and the tail length.
        roleWarBean.Read (reader);
        optionalSize = reader.readShort ();
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt (feedback);
        roleWarBean.Write (writer);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
/// <summary>
/// feedback, one RoleInfoBean, then the optional tail.
/// </summary>
public class GC_Update_Role_Msg
{
    public int feedback;
    public RoleInfoBean roleInfoBean = new RoleInfoBean();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Update_Role_Msg ()
    {
    }

    public void Read (MsgReader reader)
    {
        feedback = reader.readInt ();
        // roleInfoBean starts immediately after the four-byte feedback int and runs until its own
        // Read returns.
        roleInfoBean.Read (reader);
        optionalSize = reader.readShort ();
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt (feedback);
        roleInfoBean.Write (writer);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
/// <summary>
/// Only feedback and the optional tail; no message-specific fields sit between them.
/// </summary>
public class GC_Update_SelfHeroList_Msg
{
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;

    public GC_Update_SelfHeroList_Msg ()
    {
    }

    public void Read (MsgReader reader)
    {
        feedback = reader.readInt ();
        // The tail length follows feedback directly, since this message has no body fields.
        optionalSize = reader.readShort ();
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt (feedback);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
/// <summary>
/// feedback, one Share object, then the optional tail.
/// </summary>
public class GC_Update_Share_Msg
{
    public int feedback;
    public Share share = new Share();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Update_Share_Msg ()
    {
    }

    public void Read (MsgReader reader)
    {
        feedback = reader.readInt ();
        // share is filled in place; the instance created at construction is reused.
        share.Read (reader);
        optionalSize = reader.readShort ();
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt (feedback);
        share.Write (writer);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
/// <summary>
/// feedback followed by five scalars in a fixed order, a count-prefixed RewardData list, then the
/// optional tail. The five scalars are waveId, stationedHerokey, incomeCd, stationedIncome and
/// timeId.
/// </summary>
public class GC_Update_StationedInfo_Msg
{
    public int feedback;
    public int waveId;
    public long stationedHerokey;
    public long incomeCd;
    public int stationedIncome;
    public int timeId;
    public List<RewardData> crrIncomeList = new List<RewardData>();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Update_StationedInfo_Msg ()
    {
    }

    public void Read (MsgReader reader)
    {
        feedback = reader.readInt ();
        // Scalars are read in the order int, long, long, int, int; Write repeats these widths
        // exactly, so changing any one type shifts every field after it.
        waveId = reader.readInt ();
        stationedHerokey = reader.readLong ();
        incomeCd = reader.readLong ();
        stationedIncome = reader.readInt ();
        timeId = reader.readInt ();
        // The list count comes after timeId; the RewardData elements follow it one after another.
        int listCount = reader.readInt ();
        int idx;
        for(idx = 0; idx < listCount; idx++){
            // Each RewardData is created, read and appended; reading into an object that already
            // holds entries adds after them.
            RewardData temp = new RewardData();
            temp.Read(reader);
            crrIncomeList.Add(temp);
        }
        optionalSize = reader.readShort ();
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt (feedback);
        writer.writeInt (waveId);
        writer.writeLong (stationedHerokey);
        writer.writeLong (incomeCd);
        writer.writeInt (stationedIncome);
        writer.writeInt (timeId);
        int idx;
        // After the five scalars, the count goes out and then each element in list order,
        // mirroring Read.
        int listCount = crrIncomeList.Count;
        writer.writeInt (listCount);
        for(idx = 0; idx < listCount; idx++){
            crrIncomeList[idx].Write(writer);
        }
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
/// <summary>
/// feedback, one byte, then the optional tail.
/// </summary>
public class GC_Update_TreeTreasureBowl_Msg
{
    public int feedback;
    public byte isTreasureBowl;
    public short optionalSize;
    public byte[] optionalData;

    public GC_Update_TreeTreasureBowl_Msg ()
    {
    }

    public void Read (MsgReader reader)
    {
        feedback = reader.readInt ();
        // A single byte read with readByte; Write uses writeByte at the same position.
        isTreasureBowl = reader.readByte ();
        optionalSize = reader.readShort ();
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt (feedback);
        writer.writeByte (isTreasureBowl);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
/// <summary>
/// feedback, one WarDailyPvp, then the optional tail.
/// </summary>
public class GC_Update_WarDailyPvp_Msg
{
    public int feedback;
    public WarDailyPvp WaveInfoList = new WarDailyPvp();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Update_WarDailyPvp_Msg ()
    {
    }

    public void Read (MsgReader reader)
    {
        feedback = reader.readInt ();
        // A single WarDailyPvp, not a counted list, despite the field name.
        WaveInfoList.Read (reader);
        optionalSize = reader.readShort ();
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt (feedback);
        WaveInfoList.Write (writer);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
/// <summary>
/// feedback, one WaveInfo object, then the optional tail.
/// </summary>
public class GC_Update_WavePvp_Msg
{
    public int feedback;
    public WaveInfo WaveInfo = new WaveInfo();
    public short optionalSize;
    public byte[] optionalData;

    public GC_Update_WavePvp_Msg ()
    {
    }

    public void Read (MsgReader reader)
    {
        feedback = reader.readInt ();
        // The field shares its type's name; the call goes to the instance created in the field
        // initializer.
        WaveInfo.Read (reader);
        optionalSize = reader.readShort ();
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt (feedback);
        WaveInfo.Write (writer);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
/// <summary>
/// Only feedback and the optional tail.
/// </summary>
public class GC_User_Unusual_Msg
{
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;

    public GC_User_Unusual_Msg ()
    {
    }

    public void Read (MsgReader reader)
    {
        feedback = reader.readInt ();
        // The tail length follows feedback directly, since there are no body fields.
        optionalSize = reader.readShort ();
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt (feedback);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
/// <summary>
/// feedback, a count-prefixed list of WarDailyPvp, one SubCustomsCountData, then the optional tail.
/// </summary>
public class GC_WarDaily_ChallengeTimes_Msg
{
    public int feedback;
    public List<WarDailyPvp> WaveInfoList = new List<WarDailyPvp>();
    public SubCustomsCountData SubCustoms = new SubCustomsCountData();
    public short optionalSize;
    public byte[] optionalData;

    public GC_WarDaily_ChallengeTimes_Msg ()
    {
    }

    public void Read (MsgReader reader)
    {
        feedback = reader.readInt ();
        // The count covers only the WarDailyPvp list; SubCustoms follows the last element with no
        // prefix of its own.
        int listCount = reader.readInt ();
        int idx;
        for(idx = 0; idx < listCount; idx++){
            WarDailyPvp temp = new WarDailyPvp();
            temp.Read(reader);
            WaveInfoList.Add(temp);
        }
        // SubCustoms is read only after all listCount elements, so its bytes start right after the
        // final WarDailyPvp.
        SubCustoms.Read (reader);
        optionalSize = reader.readShort ();
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt (feedback);
        int idx;
        int listCount = WaveInfoList.Count;
        writer.writeInt (listCount);
        for(idx = 0; idx < listCount; idx++){
            WaveInfoList[idx].Write(writer);
        }
        // Written after the list to match where Read expects it.
        SubCustoms.Write (writer);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
/// <summary>
/// Only feedback and the optional tail.
/// </summary>
public class GC_WarDaily_Challenge_Msg
{
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;

    public GC_WarDaily_Challenge_Msg ()
    {
    }

    public void Read (MsgReader reader)
    {
        feedback = reader.readInt ();
        // With no body fields, the tail length sits immediately after feedback.
        optionalSize = reader.readShort ();
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt (feedback);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
/// <summary>
/// Only feedback and the optional tail; same layout as the challenge message above.
/// </summary>
public class GC_WarDaily_Hero_In_Msg
{
    public int feedback;
    public short optionalSize;
    public byte[] optionalData;

    public GC_WarDaily_Hero_In_Msg ()
    {
    }

    public void Read (MsgReader reader)
    {
        feedback = reader.readInt ();
        // The tail length is read straight after feedback.
        optionalSize = reader.readShort ();
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt (feedback);
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
/// <summary>
/// feedback, a count-prefixed list of ints, a count-prefixed list of WarDailyEnd, then the optional
/// tail.
/// </summary>
public class GC_WarDaily_Info_Msg
{
    public int feedback;
    public List<int> WarDailyTypes = new List<int>();
    public List<WarDailyEnd> warDailyEnd = new List<WarDailyEnd>();
    public short optionalSize;
    public byte[] optionalData;

    public GC_WarDaily_Info_Msg ()
    {
    }

    public void Read (MsgReader reader)
    {
        feedback = reader.readInt ();
        // First count: the number of plain ints that follow, each read directly with readInt
        // rather than through a nested object.
        int listCount1 = reader.readInt ();
        int idx;
        for(idx = 0; idx < listCount1; idx++){
            WarDailyTypes.Add(reader.readInt());
        }
        // The second count is read only after every int of the first list, and idx is reset by the
        // second loop's initializer; two types and one end write 2, the two ints, 1, then one
        // WarDailyEnd record.
        int listCount2 = reader.readInt ();
        for(idx = 0; idx < listCount2; idx++){
            WarDailyEnd temp = new WarDailyEnd();
            temp.Read(reader);
            warDailyEnd.Add(temp);
        }
        optionalSize = reader.readShort ();
        if (optionalSize > 0) {
            optionalData = reader.readBytes (optionalSize);
        }
    }

    public void Write (MsgWriter writer)
    {
        writer.writeInt (feedback);
        int idx;
        // Each list is written as its count followed by its elements, in the same two-list order
        // Read consumes them.
        int listCount1 = WarDailyTypes.Count;
        writer.writeInt (listCount1);
        for(idx = 0; idx < listCount1; idx++){
            writer.writeInt (WarDailyTypes[idx]);
        }
        // The second list's count follows the last int of the first list, so the reader's second
        // readInt lands here.
        int listCount2 = warDailyEnd.Count;
        writer.writeInt (listCount2);
        for(idx = 0; idx < listCount2; idx++){
            warDailyEnd[idx].Write(writer);
        }
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
            writer.writeShort (0);
        } else {
            writer.writeShort (optionalSize);
            writer.writeBytes (optionalData);
        }
    }
}
