/// <summary>
/// Holds only an optional byte block, encoded as a short length followed by exactly that many
/// bytes.
/// </summary>
public class CG_ReFreshname_Msg{
public short optionalSize;
public byte[] optionalData;
public CG_ReFreshname_Msg()
{
}

public void Read(MsgReader reader)
{
  optionalSize = reader.readShort();
  if (optionalSize > 0){
    optionalData = reader.readBytes(optionalSize);
  }
}

public void Write(MsgWriter writer)
{
  // Writes length 0 unless optionalData is non-null and exactly optionalSize bytes long, keeping
  // prefix and payload consistent.
  if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
    writer.writeShort(0);
  }
  else {
    writer.writeShort(optionalSize);
    writer.writeBytes(optionalData);
  }
}

}
