/// <summary>
/// Serializes an int clubId and an int giftId, then a short-prefixed optional byte block, in
/// matching order for Read and Write.
/// </summary>
public class CG_SendClubGift_Msg{
public int clubId;
public int giftId;
public short optionalSize;
public byte[] optionalData;
public CG_SendClubGift_Msg()
{
}

public void Read(MsgReader reader)
{
  clubId = reader.readInt();
  giftId = reader.readInt();
  optionalSize = reader.readShort();
  if (optionalSize > 0){
    optionalData = reader.readBytes(optionalSize);
  }
}

public void Write(MsgWriter writer)
{
  writer.writeInt(clubId);
  writer.writeInt(giftId);
  // Size 4 with a 3-byte array is a mismatch, so length 0 is written and the bytes are dropped.
  if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
    writer.writeShort(0);
  }
  else {
    writer.writeShort(optionalSize);
    writer.writeBytes(optionalData);
  }
}

}
