using UnityEngine;

///<summary>
///2016_升级材料
///</summary>
public class LevelUpItemBean{
		///<summary>
		///type 类型 
		///</summary>
		public int type;
		///<summary>
		///itemId 道具ID 没有传0 
		///</summary>
		public int itemId;
		///<summary>
		///itemCount 道具数量 
		///</summary>
		public int itemCount;
		///<summary>
		///扩展类型 
		///</summary>
		public short optionalSize;
		public byte[] optionalData;

		public LevelUpItemBean() {}
		public void Read(MsgReader reader) {
				// Three ints in the order type, itemId, itemCount, then the extension block.
				type =reader.readInt();
				itemId =reader.readInt();
				itemCount =reader.readInt();
				optionalSize = reader.readShort();
				if(optionalSize>0){
					optionalData = reader.readBytes(optionalSize);
				}
		}

		public void Write(MsgWriter writer) {
				writer.writeInt(type);
				writer.writeInt(itemId);
				writer.writeInt(itemCount);
				// The extension is sent only when the data exists and its length equals
				// optionalSize.
				if(optionalSize == 0 || optionalData == null || optionalData.Length!=optionalSize ){
					writer.writeShort(0);
				}else{
					writer.writeShort(optionalSize);
					writer.writeBytes(optionalData);
				}
		}
}
