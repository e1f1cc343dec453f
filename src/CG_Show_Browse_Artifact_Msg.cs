/*
 * Carries two long keys, then a short length and that many opaque bytes. Read and Write walk the
 * fields in the same order, so adding or moving a field means changing both methods together.
 */
using UnityEngine;
/**
  *从CSGC向前端发送协议 http://localhost/server_framework/protocol.zip CG_SHOW_BROWSE_ARTIFACT_MSG
  */
public class CG_Show_Browse_Artifact_Msg		   
{
	///<summary>
	///起始神器key </summary>
	public long  formArtifactKey;
	
	///<summary>
	///目标神器key </summary>
	public long  toArtifactKey;
	
	///<summary>
	///描述数据的optionalData的数据长度 </summary>
	public short  optionalSize;
	
	///<summary>
	///显示数据信息 </summary>
	public byte[] optionalData;
	
	
	public CG_Show_Browse_Artifact_Msg ()		   
	{
		
	}

	public void Read (MsgReader reader)
	{
		// The two keys are read in the order formArtifactKey and then toArtifactKey; swapping them
		// would mix up the keys.
		formArtifactKey = reader.readLong ();
		toArtifactKey = reader.readLong ();
		optionalSize = reader.readShort ();
		// A size of zero or less reads no bytes.
		if (optionalSize > 0) {
			optionalData = reader.readBytes (optionalSize);
		}
	}

	public void Write (MsgWriter writer)				
	{
		writer.writeLong (formArtifactKey);
		writer.writeLong (toArtifactKey);
		// Both keys are written before this check; the block is sent as a bare 0 when the size is
		// zero, the array is null or their lengths differ.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}

}
