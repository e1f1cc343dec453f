/// <summary>
/// Serializes an int waveId, then a short length and optional bytes, in the order Read expects.
/// </summary>
public class CG_Reset_WaveInfo_Msg{
public int waveId;
public short optionalSize;
public byte[] optionalData;
public CG_Reset_WaveInfo_Msg()
{
}

public void Read(MsgReader reader)
{
  waveId = reader.readInt();
  optionalSize = reader.readShort();
  if (optionalSize > 0){
    optionalData = reader.readBytes(optionalSize);
  }
}

public void Write(MsgWriter writer)
{
  writer.writeInt(waveId);
  // Size 2 with a 4-byte array is a mismatch, so length 0 is written and the array is dropped.
  if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize){
    writer.writeShort(0);
  }
  else {
    writer.writeShort(optionalSize);
    writer.writeBytes(optionalData);
  }
}

}
