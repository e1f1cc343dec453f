/*
 * Moves one contest battle record through the message stream: five scalar fields, then an int
 * count followed by that many ContestRoleInfo entries, then a short-prefixed byte block. Each
 * entry reads and writes itself, consuming its own bytes in between. Read and Write keep one
 * shared field order.
 */
using System.Collections.Generic;



public class ContestBattleInfo
{
    public int stage;
    public int round;
    public int group;
    public long winuid;  //8备战时 是round值 战斗时是角色key
    public long battleinfoid;  //9
    public List<ContestRoleInfo> contestRoleList = new List<ContestRoleInfo>();
    //region  optional 

    public short optionalSize;
    public byte[] optionalData;

    public ContestBattleInfo()
    {
    }

    public void Read(MsgReader reader)
    {
        stage = reader.readInt();
        round = reader.readInt();
        group = reader.readInt();
        winuid = reader.readLong();
        battleinfoid = reader.readLong();
        // A zero or negative count reads no entries.
        int contestRoleListlen = reader.readInt();
        for (int contestRoleListSize = 0; contestRoleListSize < contestRoleListlen; contestRoleListSize++)
        {
            ContestRoleInfo contestRole = new ContestRoleInfo();
            contestRole.Read(reader);
            // Entries are appended to the existing list, so reading twice into one instance keeps
            // the earlier entries in front.
            contestRoleList.Add(contestRole);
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
        writer.writeInt(stage);
        writer.writeInt(round);
        writer.writeInt(group);
        writer.writeLong(winuid);
        writer.writeLong(battleinfoid);
        int contestRoleListlen = contestRoleList.Count;
        writer.writeInt(contestRoleListlen);
        for (int contestRoleListSize = 0; contestRoleListSize < contestRoleListlen; contestRoleListSize++)
        {
            contestRoleList[contestRoleListSize].Write(writer);
        }
        //region optional
        if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
        {
              // Zero goes out when size and array disagree, e.g. optionalSize 5 with a null array.
              writer.writeShort(0);
        }
        else
        {
             writer.writeShort(optionalSize);
             writer.writeBytes(optionalData);
        }
    }
}
