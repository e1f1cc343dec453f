/// <summary>
/// Encodes a long key followed by a short length and optional bytes, in the same order for Read and
/// Write.
/// </summary>
public class CG_Receive_Annex_Msg{
public long key;
public short optionalSize;
public byte[] optionalData;
public CG_Receive_Annex_Msg()
{
}

public void Read(MsgReader reader)
{
  key = reader.readLong();
  optionalSize = reader.readShort();
  if (optionalSize > 0){
    optionalData = reader.readBytes(optionalSize);
  }
}

public void Write(MsgWriter writer)
{
  writer.writeLong(key);
  // A negative optionalSize can never equal an array length, so it too is written as 0.
  if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
    writer.writeShort(0);
  }
  else {
    writer.writeShort(optionalSize);
    writer.writeBytes(optionalData);
  }
}

}
