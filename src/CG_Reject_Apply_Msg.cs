/*
 * Encodes an int count with that many long uids, an int clubId, and a short-prefixed optional byte
 * block; Read and Write walk these in the same order.
 */
using System.Collections.Generic;
public class CG_Reject_Apply_Msg{
public List<global::System.Int64> uidList = new List<global::System.Int64>();
public int clubId;
public short optionalSize;
public byte[] optionalData;
public CG_Reject_Apply_Msg()
{
}

public void Read(MsgReader reader)
{
  {
    // Read appends to uidList without clearing it, so a reused instance keeps earlier entries; a
    // count of zero or less adds none.
    int count = reader.readInt();
    for (int i = 0; i < count; i++)
    {
    uidList.Add(reader.readLong());
    }
  }
  clubId = reader.readInt();
  optionalSize = reader.readShort();
  if (optionalSize > 0){
    optionalData = reader.readBytes(optionalSize);
  }
}

public void Write(MsgWriter writer)
{
  {
    // The written count comes from uidList.Count, so three uids write 3 followed by three longs.
    int count = uidList.Count;
    writer.writeInt(count);
    for (int i = 0; i < count; i++)
    {
    writer.writeLong(uidList[i]);
    }
  }
  writer.writeInt(clubId);
  // A mismatched size and array, or null data, writes length 0.
  if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
    writer.writeShort(0);
  }
  else {
    writer.writeShort(optionalSize);
    writer.writeBytes(optionalData);
  }
}

}
