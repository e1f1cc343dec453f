/*
 * Builds and sends hero-related requests, each under a fixed numeric id. Every method follows one
 * sequence. It calls ObtainWriter with the id into the shared static msgWriter and writes the
 * fields in the exact order the receiver reads them. It then writes a zero short as the empty
 * optional-data length and calls SendPackage(needWait). msgWriter is one shared field that each
 * call reassigns, so a request must be fully written and sent before another one obtains the
 * writer.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 英雄新版
/// </summary>
public class HeronewCGMessage : CGMessage
{
    public HeronewCGMessage():base()
    {
    }

    public static void CG_HeroFragment_ShowList(bool needWait = true)
    {
        msgWriter = ObtainWriter(11300);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// num is written before key. Because int and long fields are mixed, the field order, not just
    /// the values, must match the receiver.
    /// </summary>
    public static void CG_Compose_HeroInfo(int num, long key, bool needWait = true)
    {
        msgWriter = ObtainWriter(11305);
        msgWriter.writeInt(num);
        msgWriter.writeLong(key);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_UpTrait_HeroInfo(long key, bool needWait = true)
    {
        msgWriter = ObtainWriter(11306);
        msgWriter.writeLong(key);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// isAutomatic goes out through writeInt, unlike the byte-sized type in CG_Awaken_Hero.
    /// </summary>
    public static void CG_LevelUp_HeroInfo(long key , int isAutomatic, bool needWait = true)
    {
        msgWriter = ObtainWriter(11307);
        msgWriter.writeLong(key);
        msgWriter.writeInt(isAutomatic);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_UpStep_HeroInfo(long key, bool needWait = true)
    {
        msgWriter = ObtainWriter(11311);
        msgWriter.writeLong(key);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// Sent under 11309 although it follows the 11311 method. Ids are fixed per request and not
    /// derived from source order.
    /// </summary>
    public static void CG_Convert_HeroFragment(int times, int heroId, bool needWait = true)
    {
        msgWriter = ObtainWriter(11309);
        msgWriter.writeInt(times);
        msgWriter.writeInt(heroId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Change_Hero(int index, long key, bool needWait = true)
    {
        msgWriter = ObtainWriter(11312);
        msgWriter.writeInt(index);
        msgWriter.writeLong(key);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// index1 and index2 are sent as given. Nothing here checks that they differ or are in range.
    /// </summary>
    public static void CG_Exchange_Hero_Index(int index1, int index2, bool needWait = true)
    {
        msgWriter = ObtainWriter(11314);
        msgWriter.writeInt(index1);
        msgWriter.writeInt(index2);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// After Id and the byte type comes a count. Each AwakenConsumeBase then writes its own fields
    /// through Write, so that class sets the element layout. An empty list sends a zero count. A
    /// null list throws at Count after ObtainWriter has already replaced msgWriter.
    /// </summary>
    public static void CG_Awaken_Hero(int Id, byte type, List<AwakenConsumeBase> awakenConsumeBase, bool needWait = true)
    {
        msgWriter = ObtainWriter(11316);
        msgWriter.writeInt(Id);
        msgWriter.writeByte(type);
        int i;
        int size = awakenConsumeBase.Count;
        msgWriter.writeInt(size);
        for (i = 0; i < size; i++)
        {
            awakenConsumeBase[i].Write(msgWriter);
        }
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Show_Skin_Data(long key, bool needWait = true)
    {
        msgWriter = ObtainWriter(11319);
        msgWriter.writeLong(key);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Wear_Skin(int skinId, long key, bool needWait = true)
    {
        msgWriter = ObtainWriter(11321);
        msgWriter.writeInt(skinId);
        msgWriter.writeLong(key);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// Carries no fields; only the id and the zero optional length go out.
    /// </summary>
    public static void CG_Open_Hero_Index(bool needWait = true)
    {
        msgWriter = ObtainWriter(11323);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// Sends id, then four count-prefixed long lists in order 1 to 4. With material1Keys [a, b] and
    /// the other three empty, the payload is id, 2, a, b, 0, 0, 0, then the zero optional length.
    /// Empty lists still send their zero count, so the receiver can read all four lists in
    /// sequence.
    /// </summary>
    public static void CG_Hero_Up_Star(int id, List<long> material1Keys, List<long> material2Keys,
                                                List<long> material3Keys, List<long> material4Keys, bool needWait = true)
    {
        msgWriter = ObtainWriter(11325);
        msgWriter.writeInt(id);
        int i;
        int size;
        size = material1Keys.Count;
        msgWriter.writeInt(size);
        for (i = 0; i < size; i++)
        {
            msgWriter.writeLong(material1Keys[i]);
        }
        size = material2Keys.Count;
        msgWriter.writeInt(size);
        for (i = 0; i < size; i++)
        {
            msgWriter.writeLong(material2Keys[i]);
        }
        size = material3Keys.Count;
        msgWriter.writeInt(size);
        for (i = 0; i < size; i++)
        {
            msgWriter.writeLong(material3Keys[i]);
        }
        size = material4Keys.Count;
        msgWriter.writeInt(size);
        for (i = 0; i < size; i++)
        {
            msgWriter.writeLong(material4Keys[i]);
        }

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Lock_Hero(int lockHero, long heroKey, bool needWait = true)
    {
        msgWriter = ObtainWriter(11327);
        msgWriter.writeInt(lockHero);
        msgWriter.writeLong(heroKey);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// previewType precedes heroKey, the same int-then-long layout as CG_Lock_Hero.
    /// </summary>
    public static void CG_Preview_HeroDetail(int previewType, long heroKey, bool needWait = true)
    {
        msgWriter = ObtainWriter(11329);
        msgWriter.writeInt(previewType);
        msgWriter.writeLong(heroKey);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Show_Obtain_HeroIds(bool needWait = true)
    {
        msgWriter = ObtainWriter(11331);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// Here the long key comes first and the int count second, the reverse of CG_Compose_HeroInfo.
    /// The receiver must read the long before the int.
    /// </summary>
    public static void CG_Sell_Herofragment(long herofragmentKeyId, int num, bool needWait = true)
    {
        msgWriter = ObtainWriter(11333);
        msgWriter.writeLong(herofragmentKeyId);
        msgWriter.writeInt(num);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
