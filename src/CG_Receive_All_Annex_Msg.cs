/// <summary>
/// The body is only a short-prefixed optional byte block; with nothing attached, Write emits just
/// the zero length.
/// </summary>
public class CG_Receive_All_Annex_Msg{
public short optionalSize;
public byte[] optionalData;
public CG_Receive_All_Annex_Msg()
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
  // Null data or a length differing from optionalSize falls back to length 0 rather than sending a
  // mismatched prefix.
  if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
    writer.writeShort(0);
  }
  else {
    writer.writeShort(optionalSize);
    writer.writeBytes(optionalData);
  }
}

}
