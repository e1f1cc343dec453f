/// <summary>
/// Encodes an int waveId, then a short length followed by that many optional bytes, read back in
/// the same sequence.
/// </summary>
public class CG_Restart_Fight_Msg{
public int waveId;
public short optionalSize;
public byte[] optionalData;
public CG_Restart_Fight_Msg()
{
}

public void Read(MsgReader reader)
{
  waveId = reader.readInt();
  optionalSize = reader.readShort();
  // A zero or negative length skips reading bytes entirely.
  if (optionalSize > 0){
    optionalData = reader.readBytes(optionalSize);
  }
}

public void Write(MsgWriter writer)
{
  writer.writeInt(waveId);
  if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
    writer.writeShort(0);
  }
  else {
    writer.writeShort(optionalSize);
    writer.writeBytes(optionalData);
  }
}

}
