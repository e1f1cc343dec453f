/*
 * Defines message classes that each copy a fixed sequence of values between a MsgReader or
 * MsgWriter and public fields. Every class uses one layout: an int feedback first, then its own
 * fields in a set order, then a trailing block made of an Int16 length and, when that length is
 * positive, that many raw bytes. Read takes values in exactly the order Write puts them, so the
 * two methods of a class must change together or every later value is decoded from the wrong
 * place. Lists go on the wire as an int count followed by each item. Item types such as Rolemammon
 * or RewardData handle their own part of the stream through their own Read and Write on the same
 * reader or writer.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Holds only feedback and the optional trailing block, so on the wire it is an int, an Int16
/// length, and then that many bytes when the length is positive.
/// </summary>
public class GC_Dekaron_HiddenPass_Msg
{
    public int feedback;
    /// <summary>
    /// The length of the optional block. Read takes it from the stream as is, and Write only trusts
    /// it when it matches optionalData.Length.
    /// </summary>
    public Int16 optionalSize;
    /// <summary>
    /// Null after construction. It stays null after Read when the length read is zero or negative,
    /// and Write emits it only when its Length equals optionalSize.
    /// </summary>
    public byte[] optionalData;

   
    /// <summary>
    /// Leaves every field at its default, so a fresh instance written at once gives feedback 0 and
    /// an optional length of 0.
    /// </summary>
    public GC_Dekaron_HiddenPass_Msg()
    {
    }

    /// <summary>
    /// Expects the reader to sit at the start of this message. It takes feedback first and then the
    /// optional block, in the same order Write produces them.
    /// </summary>
    public void Read(MsgReader reader)
    {
        feedback = reader.readInt(); 
        optionalSize = reader.readShort();
        // A length of zero or below reads no bytes and leaves optionalData as it was. A negative
        // Int16 from the stream therefore stays in optionalSize while optionalData remains null.
        if (optionalSize > 0)
        {
	        optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback); 
        // Writes a length of 0 and no bytes unless optionalSize is nonzero and equals the array's
        // Length. For example, optionalSize 4 with a 3-byte array writes 0. A negative
        // optionalSize never equals a Length, so it also writes 0, and a reader then skips the
        // block.
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
        {
	        writer.writeShort(0);
        }
        else
        {
            // The length must come before the bytes because Read uses it to know how many bytes to
            // take.
            writer.writeShort(optionalSize);
            writer.writeBytes(optionalData);
        }
    }

}
/// <summary>
/// Same wire layout as GC_Dekaron_HiddenPass_Msg: feedback, then the optional length and its bytes.
/// </summary>
public class GC_Dekaron_Pass_Msg
{
    public int feedback;
    public Int16 optionalSize;
    public byte[] optionalData;

   
    public GC_Dekaron_Pass_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt(); 
        // Reads the Int16 length that Write puts right after feedback. Only a positive value pulls
        // bytes from the stream.
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
	        optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback); 
        // Falls back to a length of 0 when the array is missing or its Length disagrees with
        // optionalSize. This way the stream never announces a different number of bytes than
        // actually follow.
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
/// <summary>
/// Carries feedback and the optional block only.
/// </summary>
public class GC_Delete_Email_Msg
{
    public int feedback;
    public Int16 optionalSize;
    public byte[] optionalData;

   
    public GC_Delete_Email_Msg()
    {
    }

    /// <summary>
    /// Reusing an instance overwrites feedback and optionalSize. optionalData keeps its old array,
    /// however, when the new length is zero or below.
    /// </summary>
    public void Read(MsgReader reader)
    {
        feedback = reader.readInt(); 
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
	        optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback); 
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
/// <summary>
/// Adds a diamond int between feedback and the optional block.
/// </summary>
public class GC_DiamondClon_Betting_Msg
{
    public int feedback;
    public int diamond;
    public Int16 optionalSize;
    public byte[] optionalData;

   
    public GC_DiamondClon_Betting_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt(); 
        // diamond follows feedback directly, and Write emits the two in the same order. Swapping
        // them on only one side would exchange their values on decode.
        diamond = reader.readInt(); 
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
	        optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback); 
        writer.writeInt(diamond); 
        // A 2-byte array with optionalSize 2 writes 2 and then both bytes. The same array with
        // optionalSize 0 writes only the 0.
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
/// <summary>
/// Carries feedback, then a list of Rolemammon entries that each decode themselves, then the
/// optional block.
/// </summary>
public class GC_DiamondClon_Broad_Msg
{
    public int feedback;
    /// <summary>
    /// Created empty along with the object. Read appends to it without clearing, so reading twice
    /// into one instance leaves both sets of entries in the list.
    /// </summary>
    public List<Rolemammon> mammonList = new List<Rolemammon>();
    public Int16 optionalSize;
    public byte[] optionalData;

   
    public GC_DiamondClon_Broad_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt(); 
        {
            // The count is an int. A zero or negative count runs no iterations and leaves the list
            // unchanged.
            var count = reader.readInt();
            for (int i = 0; i < count; i++)
            {
                // Each new Rolemammon reads its own fields from the shared reader before the next
                // entry begins. The count prefix is the only thing that marks where the list ends.
                Rolemammon rolemammon = new Rolemammon();
                rolemammon.Read(reader);
                mammonList.Add(rolemammon);
            }
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
	        optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback); 
        // The count is taken once, so the int prefix matches the number of items written. With
        // three entries the stream carries 3 and then three Rolemammon payloads.
        int num_mammonList = mammonList.Count;
        writer.writeInt(num_mammonList);
        for (int i = 0; i < num_mammonList; i++)
        {
            mammonList[i].Write(writer);
        }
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
/// <summary>
/// Feedback and optional block only, the same layout as the other single-field messages here.
/// </summary>
public class GC_Dissolve_Club_Msg
{
    public int feedback;
    public Int16 optionalSize;
    public byte[] optionalData;

   
    public GC_Dissolve_Club_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt(); 
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
	        optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback); 
        // Writes a length of 0 in place of mismatched optional data rather than a partial block.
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
/// <summary>
/// Carries feedback, a draw int and a list of strings, followed by the optional block.
/// </summary>
public class GC_Do_Draw_Msg
{
    public int feedback;
    public int draw;
    public List<string> nameList = new List<string>();
    public Int16 optionalSize;
    public byte[] optionalData;

   
    public GC_Do_Draw_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt(); 
        draw = reader.readInt(); 
        {
            // The int count says how many strings follow, and readUTF takes each one in turn. A
            // count of 2 therefore reads two strings back to back before the optional length.
            var count = reader.readInt();
            for (int i = 0; i < count; i++)
            {
                nameList.Add(reader.readUTF());
            }
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
	        optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback); 
        writer.writeInt(draw); 
        // Mirrors Read: the count goes first, then each name through writeUTF, so entries come
        // back in list order.
        int num_nameList = nameList.Count;
        writer.writeInt(num_nameList);
        for (int i = 0; i < num_nameList; i++)
        {
            writer.writeUTF(nameList[i]);
        }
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
/// <summary>
/// Carries feedback, an id, then RewardData items that serialize themselves, then the optional
/// block.
/// </summary>
public class GC_Do_Equip_Exchage_Msg
{
    public int feedback;
    public int id;
    public List<RewardData> rewardList = new List<RewardData>();
    public Int16 optionalSize;
    public byte[] optionalData;

   
    public GC_Do_Equip_Exchage_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt(); 
        id = reader.readInt(); 
        {
            var count = reader.readInt();
            for (int i = 0; i < count; i++)
            {
                // Each RewardData consumes its own portion of the stream. The count read above
                // decides how many times this happens before the optional length is read.
                RewardData reward = new RewardData();
                reward.Read(reader);
                rewardList.Add(reward);
            }
        }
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
        // Writing the count before the items lets Read's loop stop at the right place. An empty
        // list writes just the int 0.
        int num_rewardList = rewardList.Count;
        writer.writeInt(num_rewardList);
        for (int i = 0; i < num_rewardList; i++)
        {
            rewardList[i].Write(writer);
        }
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
/// <summary>
/// Carries feedback followed by cdkCode as an int, then the optional block.
/// </summary>
public class GC_Draw_Cdk_Msg
{
    public int feedback;
    public int cdkCode;
    public Int16 optionalSize;
    public byte[] optionalData;

   
    public GC_Draw_Cdk_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt(); 
        cdkCode = reader.readInt(); 
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
	        optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback); 
        writer.writeInt(cdkCode); 
        // Same length rule as the other messages: 0 unless optionalSize and the array's Length
        // agree.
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
/// <summary>
/// Carries feedback plus a single byte isDraw, then the optional block.
/// </summary>
public class GC_Draw_VipDailyGift_Msg
{
    public int feedback;
    /// <summary>
    /// A byte on the wire rather than an int, unlike the fields around it.
    /// </summary>
    public byte isDraw;
    public Int16 optionalSize;
    public byte[] optionalData;

   
    public GC_Draw_VipDailyGift_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt(); 
        // Uses readByte, unlike the int fields. Widening it on one side only would shift the
        // optional length that follows.
        isDraw = reader.readByte(); 
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
	        optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback); 
        // Must stay writeByte to match the readByte in Read.
        writer.writeByte(isDraw); 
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
/// <summary>
/// Carries feedback and the optional block only.
/// </summary>
public class GC_Dress_Equip_Msg
{
    public int feedback;
    public Int16 optionalSize;
    public byte[] optionalData;

   
    public GC_Dress_Equip_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt(); 
        optionalSize = reader.readShort();
        // Only a positive optionalSize triggers readBytes. Zero leaves optionalData untouched.
        if (optionalSize > 0)
        {
	        optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback); 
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
/// <summary>
/// Carries feedback and the optional block only, the same layout as GC_Dress_Equip_Msg.
/// </summary>
public class GC_Dress_Ornaments_Msg
{
    public int feedback;
    public Int16 optionalSize;
    public byte[] optionalData;

   
    public GC_Dress_Ornaments_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt(); 
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
	        optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback); 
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
/// <summary>
/// Carries feedback, hammer, integral and status ints, then a list of EggBean, then the optional
/// block.
/// </summary>
public class GC_Egg_Frenzy_Msg
{
    public int feedback;
    public int hammer;
    public int integral;
    public List<EggBean> eggList = new List<EggBean>();
    /// <summary>
    /// Declared after eggList but read and written before it. The order that Read and Write share
    /// is the wire order, not the declaration order.
    /// </summary>
    public int status;
    public Int16 optionalSize;
    public byte[] optionalData;

   
    public GC_Egg_Frenzy_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt(); 
        hammer = reader.readInt(); 
        integral = reader.readInt(); 
        // status comes before the egg count on the wire. Moving this line without moving its
        // partner in Write misaligns every later value.
        status = reader.readInt(); 
        {
            var count = reader.readInt();
            for (int i = 0; i < count; i++)
            {
                // Each EggBean reads its own data from the reader. Entries are appended in stream
                // order.
                EggBean eggBean = new EggBean();
                eggBean.Read(reader);
                eggList.Add(eggBean);
            }
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
	        optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback); 
        writer.writeInt(hammer); 
        writer.writeInt(integral); 
        writer.writeInt(status); 
        // With two eggs the stream holds feedback, hammer, integral, status, 2, then two EggBean
        // payloads, and then the optional length.
        int num_eggList = eggList.Count;
        writer.writeInt(num_eggList);
        for (int i = 0; i < num_eggList; i++)
        {
            eggList[i].Write(writer);
        }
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
/// <summary>
/// Carries feedback, rankType, then a list of ElisitcopyKillBossRankInfo, then the optional block.
/// </summary>
public class GC_ElisitcopyKillBossShow_Rank_Msg
{
    public int feedback;
    public int rankType;
    public List<ElisitcopyKillBossRankInfo> rankInfoList = new List<ElisitcopyKillBossRankInfo>();
    public Int16 optionalSize;
    public byte[] optionalData;

   
    public GC_ElisitcopyKillBossShow_Rank_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt(); 
        rankType = reader.readInt(); 
        {
            // The int count sets how many rank entries follow. A value of zero or below reads
            // none.
            var count = reader.readInt();
            for (int i = 0; i < count; i++)
            {
                ElisitcopyKillBossRankInfo elisitcopyKillBossRankInfo = new ElisitcopyKillBossRankInfo();
                elisitcopyKillBossRankInfo.Read(reader);
                rankInfoList.Add(elisitcopyKillBossRankInfo);
            }
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
	        optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback); 
        writer.writeInt(rankType); 
        // The count is written before the entries so that Read's loop takes exactly as many as
        // were written.
        int num_rankInfoList = rankInfoList.Count;
        writer.writeInt(num_rankInfoList);
        for (int i = 0; i < num_rankInfoList; i++)
        {
            rankInfoList[i].Write(writer);
        }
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
/// <summary>
/// Carries feedback, checkpointId, tili and keyFragmentNum ints, then two int lists and a
/// CheckpointBoxBean list, each with its own count prefix, then the optional block.
/// </summary>
public class GC_Elisitcopy_Info_Msg
{
    public int feedback;
    public int checkpointId;
    public int tili;
    public List<int> specialId = new List<int>();
    public List<int> boxId = new List<int>();
    /// <summary>
    /// Declared after the id lists but travels before them on the wire.
    /// </summary>
    public int keyFragmentNum;
    public List<CheckpointBoxBean> checkpointBoxBean = new List<CheckpointBoxBean>();
    public Int16 optionalSize;
    public byte[] optionalData;

   
    public GC_Elisitcopy_Info_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt(); 
        checkpointId = reader.readInt(); 
        tili = reader.readInt(); 
        // keyFragmentNum is read ahead of the three lists, matching its place in Write.
        keyFragmentNum = reader.readInt(); 
        {
            // Each list block declares its own count inside its braces, so the three lengths stay
            // separate.
            var count = reader.readInt();
            for (int i = 0; i < count; i++)
            {
                specialId.Add(reader.readInt());
            }
        }
        {
            // boxId follows specialId. With specialId holding one value 5 and boxId empty, the
            // stream here reads 1, 5, 0.
            var count = reader.readInt();
            for (int i = 0; i < count; i++)
            {
                boxId.Add(reader.readInt());
            }
        }
        {
            var count = reader.readInt();
            for (int i = 0; i < count; i++)
            {
                // The Temp suffix keeps the local distinct from the checkpointBoxBean list field
                // it is added to.
                CheckpointBoxBean checkpointBoxBeanTemp = new CheckpointBoxBean();
                checkpointBoxBeanTemp.Read(reader);
                checkpointBoxBean.Add(checkpointBoxBeanTemp);
            }
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
	        optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback); 
        writer.writeInt(checkpointId); 
        writer.writeInt(tili); 
        writer.writeInt(keyFragmentNum); 
        // The three lists are written in the same order Read expects: specialId, then boxId, then
        // checkpointBoxBean.
        int num_specialId = specialId.Count;
        writer.writeInt(num_specialId);
        for (int i = 0; i < num_specialId; i++)
        {
            writer.writeInt(specialId[i]); 
        }
        int num_boxId = boxId.Count;
        writer.writeInt(num_boxId);
        for (int i = 0; i < num_boxId; i++)
        {
            writer.writeInt(boxId[i]); 
        }
        // Each box writes its own data after this count.
        int num_checkpointBoxBean = checkpointBoxBean.Count;
        writer.writeInt(num_checkpointBoxBean);
        for (int i = 0; i < num_checkpointBoxBean; i++)
        {
            checkpointBoxBean[i].Write(writer);
        }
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
/// <summary>
/// Carries feedback and the optional block only.
/// </summary>
public class GC_Elisitcopy_finish_Msg
{
    public int feedback;
    public Int16 optionalSize;
    public byte[] optionalData;

   
    public GC_Elisitcopy_finish_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt(); 
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
	        optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback); 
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
/// <summary>
/// Carries feedback and the optional block only.
/// </summary>
public class GC_Elisitcopy_nextIn_Msg
{
    public int feedback;
    public Int16 optionalSize;
    public byte[] optionalData;

   
    public GC_Elisitcopy_nextIn_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt(); 
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
	        optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback); 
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
/// <summary>
/// Carries feedback and keyFragmentNum, then the optional block.
/// </summary>
public class GC_Elisitcopy_openBox_Msg
{
    public int feedback;
    public int keyFragmentNum;
    public Int16 optionalSize;
    public byte[] optionalData;

   
    public GC_Elisitcopy_openBox_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt(); 
        // keyFragmentNum sits between feedback and the optional length on the wire.
        keyFragmentNum = reader.readInt(); 
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
	        optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback); 
        writer.writeInt(keyFragmentNum); 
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
/// <summary>
/// Same layout as GC_Elisitcopy_Info_Msg, with one extra int, the count field, placed between tili
/// and keyFragmentNum.
/// </summary>
public class GC_Elisitcopy_open_Msg
{
    public int feedback;
    public int checkpointId;
    public int tili;
    /// <summary>
    /// A payload value, not a list length. The list loops in Read use their own local count
    /// variables.
    /// </summary>
    public int count;
    public List<int> specialId = new List<int>();
    public List<int> boxId = new List<int>();
    public int keyFragmentNum;
    public List<CheckpointBoxBean> checkpointBoxBean = new List<CheckpointBoxBean>();
    public Int16 optionalSize;
    public byte[] optionalData;

   
    public GC_Elisitcopy_open_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt(); 
        checkpointId = reader.readInt(); 
        tili = reader.readInt(); 
        // This assigns the field. The count variables declared inside the blocks below are
        // separate locals, so the field keeps this value after Read.
        count = reader.readInt(); 
        keyFragmentNum = reader.readInt(); 
        {
            // Here count is the local length of specialId, not the field read above.
            var count = reader.readInt();
            for (int i = 0; i < count; i++)
            {
                specialId.Add(reader.readInt());
            }
        }
        {
            var count = reader.readInt();
            for (int i = 0; i < count; i++)
            {
                boxId.Add(reader.readInt());
            }
        }
        {
            var count = reader.readInt();
            for (int i = 0; i < count; i++)
            {
                CheckpointBoxBean checkpointBoxBeanTemp = new CheckpointBoxBean();
                checkpointBoxBeanTemp.Read(reader);
                checkpointBoxBean.Add(checkpointBoxBeanTemp);
            }
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
	        optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback); 
        writer.writeInt(checkpointId); 
        writer.writeInt(tili); 
        // Writes the count field in the slot between tili and keyFragmentNum that Read expects.
        writer.writeInt(count); 
        writer.writeInt(keyFragmentNum); 
        int num_specialId = specialId.Count;
        writer.writeInt(num_specialId);
        for (int i = 0; i < num_specialId; i++)
        {
            writer.writeInt(specialId[i]); 
        }
        int num_boxId = boxId.Count;
        writer.writeInt(num_boxId);
        for (int i = 0; i < num_boxId; i++)
        {
            writer.writeInt(boxId[i]); 
        }
        int num_checkpointBoxBean = checkpointBoxBean.Count;
        writer.writeInt(num_checkpointBoxBean);
        for (int i = 0; i < num_checkpointBoxBean; i++)
        {
            checkpointBoxBean[i].Write(writer);
        }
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
/// <summary>
/// Carries feedback and the optional block only.
/// </summary>
public class GC_Enter_Club_Msg
{
    public int feedback;
    public Int16 optionalSize;
    public byte[] optionalData;

   
    public GC_Enter_Club_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt(); 
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
	        optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback); 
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
/// <summary>
/// Carries feedback and newWaveStatus, then the optional block.
/// </summary>
public class GC_Enter_Game_Msg
{
    public int feedback;
    public int newWaveStatus;
    public Int16 optionalSize;
    public byte[] optionalData;

   
    public GC_Enter_Game_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt(); 
        // newWaveStatus is the only field between feedback and the optional length.
        newWaveStatus = reader.readInt(); 
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
	        optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback); 
        writer.writeInt(newWaveStatus); 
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
/// <summary>
/// Carries feedback, equipMasterType and equipMasterId in that order, then the optional block.
/// </summary>
public class GC_EquipMaster_Active_Msg
{
    public int feedback;
    public int equipMasterType;
    public int equipMasterId;
    public Int16 optionalSize;
    public byte[] optionalData;

   
    public GC_EquipMaster_Active_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt(); 
        equipMasterType = reader.readInt(); 
        equipMasterId = reader.readInt(); 
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
	        optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback); 
        writer.writeInt(equipMasterType); 
        writer.writeInt(equipMasterId); 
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
/// <summary>
/// Same wire layout as GC_EquipMaster_Active_Msg. Nothing in the layout tells the two apart, so the
/// caller must choose the class before calling Read.
/// </summary>
public class GC_EquipMaster_UnActive_Msg
{
    public int feedback;
    public int equipMasterType;
    public int equipMasterId;
    public Int16 optionalSize;
    public byte[] optionalData;

   
    public GC_EquipMaster_UnActive_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt(); 
        equipMasterType = reader.readInt(); 
        equipMasterId = reader.readInt(); 
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
	        optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback); 
        writer.writeInt(equipMasterType); 
        writer.writeInt(equipMasterId); 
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
/// <summary>
/// Carries feedback, rankType and a list of EquipOrnamentsRankInfo, then the optional block, the
/// same shape as the kill-boss rank message.
/// </summary>
public class GC_EquipOrnamentsShow_Rank_Msg
{
    public int feedback;
    public int rankType;
    public List<EquipOrnamentsRankInfo> rankInfoList = new List<EquipOrnamentsRankInfo>();
    public Int16 optionalSize;
    public byte[] optionalData;

   
    public GC_EquipOrnamentsShow_Rank_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt(); 
        rankType = reader.readInt(); 
        {
            // Reads the entry count and builds one EquipOrnamentsRankInfo per entry.
            var count = reader.readInt();
            for (int i = 0; i < count; i++)
            {
                EquipOrnamentsRankInfo equipOrnamentsRankInfo = new EquipOrnamentsRankInfo();
                equipOrnamentsRankInfo.Read(reader);
                rankInfoList.Add(equipOrnamentsRankInfo);
            }
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
	        optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback); 
        writer.writeInt(rankType); 
        int num_rankInfoList = rankInfoList.Count;
        writer.writeInt(num_rankInfoList);
        for (int i = 0; i < num_rankInfoList; i++)
        {
            rankInfoList[i].Write(writer);
        }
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
/// <summary>
/// Carries feedback and the optional block only.
/// </summary>
public class GC_Equip_Artifact_Msg
{
    public int feedback;
    public Int16 optionalSize;
    public byte[] optionalData;

   
    public GC_Equip_Artifact_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt(); 
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
	        optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback); 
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
/// <summary>
/// Carries feedback, then two item lists with EquipFinishSuccinct before EquipCurSuccinct, each
/// with its own count, then the optional block.
/// </summary>
public class GC_Equip_SuccinctInfo_Msg
{
    public int feedback;
    public List<EquipFinishSuccinct> equipFinishSuccinctList = new List<EquipFinishSuccinct>();
    public List<EquipCurSuccinct> equipCurSuccinctList = new List<EquipCurSuccinct>();
    public Int16 optionalSize;
    public byte[] optionalData;

   
    public GC_Equip_SuccinctInfo_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt(); 
        {
            var count = reader.readInt();
            for (int i = 0; i < count; i++)
            {
                EquipFinishSuccinct equipFinishSuccinct = new EquipFinishSuccinct();
                equipFinishSuccinct.Read(reader);
                equipFinishSuccinctList.Add(equipFinishSuccinct);
            }
        }
        {
            // The second count is read only after every finish entry has taken its data. A wrong
            // first count shifts everything after it.
            var count = reader.readInt();
            for (int i = 0; i < count; i++)
            {
                EquipCurSuccinct equipCurSuccinct = new EquipCurSuccinct();
                equipCurSuccinct.Read(reader);
                equipCurSuccinctList.Add(equipCurSuccinct);
            }
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
	        optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback); 
        int num_equipFinishSuccinctList = equipFinishSuccinctList.Count;
        writer.writeInt(num_equipFinishSuccinctList);
        for (int i = 0; i < num_equipFinishSuccinctList; i++)
        {
            equipFinishSuccinctList[i].Write(writer);
        }
        // The second list's count follows the last EquipFinishSuccinct payload, as Read expects.
        int num_equipCurSuccinctList = equipCurSuccinctList.Count;
        writer.writeInt(num_equipCurSuccinctList);
        for (int i = 0; i < num_equipCurSuccinctList; i++)
        {
            equipCurSuccinctList[i].Write(writer);
        }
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
/// <summary>
/// Carries feedback and a long uid, then the optional block.
/// </summary>
public class GC_Evict_Club_Msg
{
    public int feedback;
    public long uid;
    public Int16 optionalSize;
    public byte[] optionalData;

   
    public GC_Evict_Club_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt(); 
        // uid uses readLong, and Write uses writeLong. Keeping both on the same width keeps the
        // optional length aligned.
        uid = reader.readLong(); 
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
	        optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback); 
        writer.writeLong(uid); 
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
/// <summary>
/// Carries feedback, activityId and lastTime, then an ExchangeInfo list, then the optional block.
/// </summary>
public class GC_Exchange_Data_Msg
{
    public int feedback;
    public int activityId;
    public int lastTime;
    public List<ExchangeInfo> infoList = new List<ExchangeInfo>();
    public Int16 optionalSize;
    public byte[] optionalData;

   
    public GC_Exchange_Data_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt(); 
        activityId = reader.readInt(); 
        lastTime = reader.readInt(); 
        {
            // The entry count follows lastTime. Each ExchangeInfo reads its own data in turn.
            var count = reader.readInt();
            for (int i = 0; i < count; i++)
            {
                ExchangeInfo exchangeInfo = new ExchangeInfo();
                exchangeInfo.Read(reader);
                infoList.Add(exchangeInfo);
            }
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
	        optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback); 
        writer.writeInt(activityId); 
        writer.writeInt(lastTime); 
        // Writes the count and then each ExchangeInfo, matching the loop in Read.
        int num_infoList = infoList.Count;
        writer.writeInt(num_infoList);
        for (int i = 0; i < num_infoList; i++)
        {
            infoList[i].Write(writer);
        }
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
/// <summary>
/// Carries feedback and the optional block only.
/// </summary>
public class GC_Exchange_Hero_Index_Msg
{
    public int feedback;
    public Int16 optionalSize;
    public byte[] optionalData;

   
    public GC_Exchange_Hero_Index_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt(); 
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
	        optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback); 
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
/// <summary>
/// Carries feedback, the isOpen and feeRoleNum ints, the long feeLvOverTime, the string feeCode and
/// a RoleFeeLvBean list, then the optional block.
/// </summary>
public class GC_FeeLv_Info_Msg
{
    public int feedback;
    public int isOpen;
    public int feeRoleNum;
    public long feeLvOverTime;
    public string feeCode;
    public List<RoleFeeLvBean> roleFeeLvList = new List<RoleFeeLvBean>();
    public Int16 optionalSize;
    public byte[] optionalData;

   
    public GC_FeeLv_Info_Msg()
    {
    }

    public void Read(MsgReader reader)
    {
        feedback = reader.readInt(); 
        isOpen = reader.readInt(); 
        feeRoleNum = reader.readInt(); 
        // feeLvOverTime is the long between the ints and the string. Read and Write both use the
        // long methods here.
        feeLvOverTime = reader.readLong(); 
        // feeCode is a single string placed between the long and the list count. Read replaces any
        // earlier value.
        feeCode = reader.readUTF();
        {
            var count = reader.readInt();
            for (int i = 0; i < count; i++)
            {
                RoleFeeLvBean roleFeeLvBean = new RoleFeeLvBean();
                roleFeeLvBean.Read(reader);
                roleFeeLvList.Add(roleFeeLvBean);
            }
        }
        optionalSize = reader.readShort();
        if (optionalSize > 0)
        {
	        optionalData = reader.readBytes(optionalSize);
        }
    }

    public void Write(MsgWriter writer)
    {
        writer.writeInt(feedback); 
        writer.writeInt(isOpen); 
        writer.writeInt(feeRoleNum); 
        writer.writeLong(feeLvOverTime); 
        // The string goes between feeLvOverTime and the list count, the same position Read
        // expects.
        writer.writeUTF(feeCode);
        // The count prefix precedes the RoleFeeLvBean payloads so that Read can stop at the last
        // one.
        int num_roleFeeLvList = roleFeeLvList.Count;
        writer.writeInt(num_roleFeeLvList);
        for (int i = 0; i < num_roleFeeLvList; i++)
        {
            roleFeeLvList[i].Write(writer);
        }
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
