/// <summary>
/// Serializes an int chipId, a UTF message string, then the short-prefixed optional bytes; Read
/// consumes them in Write's order.
/// </summary>
public class CG_Request_Donate_Msg{
public int chipId;
public string message;
public short optionalSize;
public byte[] optionalData;
public CG_Request_Donate_Msg()
{
}

public void Read(MsgReader reader)
{
  chipId = reader.readInt();
  message = reader.readUTF();
  optionalSize = reader.readShort();
  if (optionalSize > 0){
    optionalData = reader.readBytes(optionalSize);
  }
}

public void Write(MsgWriter writer)
{
  writer.writeInt(chipId);
  writer.writeUTF(message);
  // A zero or negative size, or data not matching it, writes length 0.
  if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
    writer.writeShort(0);
  }
  else {
    writer.writeShort(optionalSize);
    writer.writeBytes(optionalData);
  }
}

}
