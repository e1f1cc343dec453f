/*
 * Carries the player's own rank and score in a limited recruit event. Both are ints, written and
 * read in the same order and followed by the optional trailer.
 */
using UnityEngine;

///<summary>
///5076-个人限时招募排名信息
///</summary>
public class LimitRecruitMyRankInfoBean{
		///<summary>
		///排名 
		///</summary>
		public int rank;
		///<summary>
		///积分 
		///</summary>
		public int score;
		///<summary>
		///扩展类型 
		///</summary>
		public short optionalSize;
		public byte[] optionalData;

		public LimitRecruitMyRankInfoBean() {}
		public void Read(MsgReader reader) {
				rank =reader.readInt();
				score =reader.readInt();
				// The size is always present. Bytes follow only when it is positive.
				optionalSize = reader.readShort();
				if(optionalSize>0){
					optionalData = reader.readBytes(optionalSize);
				}
		}

		public void Write(MsgWriter writer) {
				writer.writeInt(rank);
				writer.writeInt(score);
				// Any mismatch between optionalSize and the array length writes size 0.
				if(optionalSize == 0 || optionalData == null || optionalData.Length!=optionalSize ){
					writer.writeShort(0);
				}else{
					writer.writeShort(optionalSize);
					writer.writeBytes(optionalData);
				}
		}
}
