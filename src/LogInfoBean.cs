/*
 * Carries one log record across a message stream: a long logTime, a modelId and a count-prefixed
 * list of strings, followed by an optional trailing byte block. Read and Write walk the fields in
 * the same order.
 */
using System.Collections.Generic;

public class LogInfoBean
{
	public long logTime;
	public int modelId;
	public List<string> parameterList = new List<string>();
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		this.logTime = reader.readLong();
		this.modelId = reader.readInt();
		
		// Each counted entry is read as one UTF string and appended to parameterList.
		int parameterListSize = reader.readInt();
		for (int i = 0; i < parameterListSize; i++) {
			this.parameterList.Add(reader.readUTF());
		}
		this.optionalSize = reader.readShort();
		if (optionalSize > 0) {
			this.optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeLong(this.logTime);
		writer.writeInt(this.modelId);
		
		int parameterListSize = this.parameterList.Count;
		writer.writeInt(parameterListSize);
		for (int i = 0; i < parameterListSize; i ++) {
			writer.writeUTF(this.parameterList[i]);
		}
		
		if (this.optionalSize == 0 || this.optionalData == null || 
					 this.optionalData.Length != this.optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
