/*
 * Carries one row of the limited recruit ranking: rank, role name and score. Read and Write move
 * these in order, then the size-prefixed optional bytes.
 */
using UnityEngine;

///<summary>
///5074-个人限时招募排名信息
///</summary>
public class LimitRecruitRankBean{
		///<summary>
		///排名 
		///</summary>
		public int rank;
		///<summary>
		///名字 
		///</summary>
		public string roleName;
		///<summary>
		///积分 
		///</summary>
		public int score;
		///<summary>
		///扩展类型 
		///</summary>
		public short optionalSize;
		public byte[] optionalData;

		public LimitRecruitRankBean() {}
		public void Read(MsgReader reader) {
				rank =reader.readInt();
				// The name is a UTF string between the two ints, so score's position depends on
				// its length.
				roleName =reader.readUTF();
				score =reader.readInt();
				optionalSize = reader.readShort();
				if(optionalSize>0){
					optionalData = reader.readBytes(optionalSize);
				}
		}

		public void Write(MsgWriter writer) {
				writer.writeInt(rank);
				writer.writeUTF(roleName);
				writer.writeInt(score);
				// A null array or a size that does not match it yields size 0 and no bytes.
				if(optionalSize == 0 || optionalData == null || optionalData.Length!=optionalSize ){
					writer.writeShort(0);
				}else{
					writer.writeShort(optionalSize);
					writer.writeBytes(optionalData);
				}
		}
}
