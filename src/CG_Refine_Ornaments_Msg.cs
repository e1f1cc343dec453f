/// <summary>
/// Serializes a long ornamentsKey, then a short length and optional bytes; Read expects exactly the
/// order Write emits.
/// </summary>
public class CG_Refine_Ornaments_Msg{
public long ornamentsKey;
public short optionalSize;
public byte[] optionalData;
public CG_Refine_Ornaments_Msg()
{
}

public void Read(MsgReader reader)
{
  ornamentsKey = reader.readLong();
  optionalSize = reader.readShort();
  // A zero or negative length skips the byte read, leaving optionalData unchanged.
  if (optionalSize > 0){
    optionalData = reader.readBytes(optionalSize);
  }
}

public void Write(MsgWriter writer)
{
  writer.writeLong(ornamentsKey);
  // A mismatched size and array, or null data, collapses to length 0.
  if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
    writer.writeShort(0);
  }
  else {
    writer.writeShort(optionalSize);
    writer.writeBytes(optionalData);
  }
}

}
