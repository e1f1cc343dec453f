/// <summary>
/// Encodes a long giftKey, an int chargeFeeOper, then the short-prefixed optional bytes; Read
/// follows exactly this sequence.
/// </summary>
public class CG_Rob_ChargeFee_Msg{
public long giftKey;
public int chargeFeeOper;
public short optionalSize;
public byte[] optionalData;
public CG_Rob_ChargeFee_Msg()
{
}

public void Read(MsgReader reader)
{
  giftKey = reader.readLong();
  chargeFeeOper = reader.readInt();
  optionalSize = reader.readShort();
  if (optionalSize > 0){
    optionalData = reader.readBytes(optionalSize);
  }
}

public void Write(MsgWriter writer)
{
  writer.writeLong(giftKey);
  writer.writeInt(chargeFeeOper);
  // Null data or a size and length mismatch writes length 0, so the reader takes no bytes.
  if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
    writer.writeShort(0);
  }
  else {
    writer.writeShort(optionalSize);
    writer.writeBytes(optionalData);
  }
}

}
