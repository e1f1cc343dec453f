/*
 * Serializes a timed gift activity response: feedback, an activity id, start and end longs, six
 * more scalar fields, a counted list of SeckillGiftInfo records and the optional trailer. Read and
 * Write share one fixed order that matches types as well as positions, so islogin stays a byte
 * while its neighbours are ints or longs. Swapping two fields or changing one type shifts every
 * later value.
 */
using System.Collections.Generic;

public class GC_Show_SeckillGift_Detail_Msg{

	public int feedback { get; set; }

	public long activityId { get; set; }

	public long startTime { get; set; }

	public long endTime { get; set; }

	public int charge { get; set; }

	public int pictureId { get; set; }

	public int isGet { get; set; }

	public int isShow { get; set; }

	public byte islogin { get; set; }

	public int activityItemId { get; set; }

	public List<SeckillGiftInfo> seckillGifList { get; set; }

	public short optionalSize { get; set; }

	public byte[] optionalData { get; set; }

	public GC_Show_SeckillGift_Detail_Msg() {
		seckillGifList = new List<SeckillGiftInfo>();
	}

	public void Read(MsgReader reader) { 
		feedback = reader.readInt();
		activityId = reader.readLong();
		startTime = reader.readLong();
		endTime = reader.readLong();
		charge = reader.readInt();
		pictureId = reader.readInt();
		isGet = reader.readInt();
		isShow = reader.readInt();
		// islogin uses the byte read and write, unlike the int fields around it, and both sides
		// must keep that width.
		islogin = reader.readByte();
		activityItemId = reader.readInt();
		int seckillGifListLen = reader.readInt();
		for (int i = 0; i < seckillGifListLen; i++) {
			SeckillGiftInfo seckillGifListVal = new SeckillGiftInfo();
			seckillGifListVal.Read(reader); 
			seckillGifList.Add(seckillGifListVal);
		}
		optionalSize = reader.readShort();
		// A zero or negative length reads no bytes and leaves optionalData as it was, which is
		// null on a freshly constructed instance.
		if(optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
		 
	}

	public void Write(MsgWriter writer) {
		writer.writeInt(feedback); 
		writer.writeLong(activityId); 
		writer.writeLong(startTime); 
		writer.writeLong(endTime); 
		writer.writeInt(charge); 
		writer.writeInt(pictureId); 
		writer.writeInt(isGet); 
		writer.writeInt(isShow); 
		writer.writeByte(islogin); 
		writer.writeInt(activityItemId); 
		int seckillGifListLen = seckillGifList.Count;
		writer.writeInt(seckillGifListLen);
		if(seckillGifListLen > 0) {
			for(int seckillGifListIndex = 0;seckillGifListIndex < seckillGifListLen;seckillGifListIndex++) {
				seckillGifList[seckillGifListIndex].Write(writer);
			}
		}
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort(0);
		}else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
