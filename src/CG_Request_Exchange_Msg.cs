/// <summary>
/// Encodes an int exchangeId, then a short length and that many optional bytes, in the same order
/// in both directions.
/// </summary>
public class CG_Request_Exchange_Msg{
public int exchangeId;
public short optionalSize;
public byte[] optionalData;
public CG_Request_Exchange_Msg()
{
}

public void Read(MsgReader reader)
{
  exchangeId = reader.readInt();
  optionalSize = reader.readShort();
  // A non-positive length reads no bytes and leaves optionalData as before.
  if (optionalSize > 0){
    optionalData = reader.readBytes(optionalSize);
  }
}

public void Write(MsgWriter writer)
{
  writer.writeInt(exchangeId);
  if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
    writer.writeShort(0);
  }
  else {
    writer.writeShort(optionalSize);
    writer.writeBytes(optionalData);
  }
}

}
