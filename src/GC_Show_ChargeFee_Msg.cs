/// <summary>
/// Holds feedback and chargeFeeRobState as two ints, then the optional trailer. For instance,
/// optionalSize 0 with a non-empty optionalData still writes length 0 and drops the array, because
/// the size check comes first.
/// </summary>
public class GC_Show_ChargeFee_Msg
{
	public int feedback;
	public int chargeFeeRobState;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Show_ChargeFee_Msg()
	{
	}
	public void Read(MsgReader reader)
	{
		this.feedback = reader.readInt();
		this.chargeFeeRobState = reader.readInt();
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.feedback);
		writer.writeInt(this.chargeFeeRobState);
		if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(this.optionalSize);
			writer.writeBytes(this.optionalData);
		}
	}
}
