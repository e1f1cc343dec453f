/// <summary>
/// Encodes a feedback int, one byte flag and a level int, then an optional byte trailer, in the
/// same order for Read and Write.
/// </summary>
public class GC_Show_GoldTree_Msg
{

	public int feedback;
	public byte isTreasureBowl;
	public int treeLv;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_GoldTree_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// The flag is one raw byte and is kept as read.
		isTreasureBowl = reader.readByte();
		treeLv = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeByte(isTreasureBowl);
		writer.writeInt(treeLv);
		// A mismatched or missing array writes a zero size in place of the trailer.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
