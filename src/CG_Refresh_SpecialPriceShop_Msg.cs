/// <summary>
/// Serializes an int shopType, then a short length and the optional bytes, with Read mirroring
/// Write's order.
/// </summary>
public class CG_Refresh_SpecialPriceShop_Msg{
public int shopType;
public short optionalSize;
public byte[] optionalData;
public CG_Refresh_SpecialPriceShop_Msg()
{
}

public void Read(MsgReader reader)
{
  shopType = reader.readInt();
  optionalSize = reader.readShort();
  if (optionalSize > 0){
    optionalData = reader.readBytes(optionalSize);
  }
}

public void Write(MsgWriter writer)
{
  writer.writeInt(shopType);
  // Null data or a length unequal to optionalSize writes 0 and skips the payload.
  if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
    writer.writeShort(0);
  }
  else {
    writer.writeShort(optionalSize);
    writer.writeBytes(optionalData);
  }
}

}
