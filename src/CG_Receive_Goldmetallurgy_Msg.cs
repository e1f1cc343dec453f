/// <summary>
/// Serializes an int type and then the optional block, a short length and that many bytes, mirrored
/// between Read and Write.
/// </summary>
public class CG_Receive_Goldmetallurgy_Msg{
public int type;
public short optionalSize;
public byte[] optionalData;
public CG_Receive_Goldmetallurgy_Msg()
{
}

public void Read(MsgReader reader)
{
  type = reader.readInt();
  optionalSize = reader.readShort();
  if (optionalSize > 0){
    optionalData = reader.readBytes(optionalSize);
  }
}

public void Write(MsgWriter writer)
{
  writer.writeInt(type);
  // Size 0, null data or a size and length mismatch writes length 0 and omits the bytes.
  if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
    writer.writeShort(0);
  }
  else {
    writer.writeShort(optionalSize);
    writer.writeBytes(optionalData);
  }
}

}
