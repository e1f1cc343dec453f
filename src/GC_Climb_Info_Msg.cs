/*
 * Reads and writes a reply made of int fields and five counted collections. Each collection goes
 * on the wire as an int count followed by that many elements. Read and Write walk the fields in
 * the same order, so moving or adding a field in one without the other shifts every later value.
 * AddAtt and PassStar entries read and write their own bytes.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Climb_Info: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Climb_Info_Msg
{
	public int feedback;
	public int status;
	public int pass;
	public int lastresult;
	/// <summary>
	/// The lists start empty rather than null, so Write can run on a message built in code. Read
	/// adds to them without clearing, so a second Read into the same object keeps the first reply's
	/// items as well.
	/// </summary>
	public List<AddAtt> addAttList = new List<AddAtt>();
	public int historymaxpass;
	public List<int> threeStepList = new List<int>();
	public int resetcount;
	public List<PassStar> upPassStarList = new List<PassStar>();
	public List<PassStar> passStarList = new List<PassStar>();
	public int[] passrewardids = new int[0];
	public short optionalSize;
	public byte[] optionalData;

	public GC_Climb_Info_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		status = reader.readInt();
		pass = reader.readInt();
		lastresult = reader.readInt();
		// For a count of 2, two AddAtt objects are created and each reads its own fields before
		// historymaxpass is read. A count of zero or below skips the loop.
		int addAttList_length = reader.readInt();
		for (int i_addAttList = 0; i_addAttList < addAttList_length; i_addAttList++)
		{
			AddAtt v_addAttList;
			v_addAttList = new AddAtt();
			v_addAttList.Read(reader);
			addAttList.Add(v_addAttList);
		}
		historymaxpass = reader.readInt();
		int threeStepList_length = reader.readInt();
		for (int i_threeStepList = 0; i_threeStepList < threeStepList_length; i_threeStepList++)
		{
			int v_threeStepList = default(int);
			v_threeStepList = reader.readInt();
			threeStepList.Add(v_threeStepList);
		}
		resetcount = reader.readInt();
		int upPassStarList_length = reader.readInt();
		for (int i_upPassStarList = 0; i_upPassStarList < upPassStarList_length; i_upPassStarList++)
		{
			PassStar v_upPassStarList;
			v_upPassStarList = new PassStar();
			v_upPassStarList.Read(reader);
			upPassStarList.Add(v_upPassStarList);
		}
		int passStarList_length = reader.readInt();
		for (int i_passStarList = 0; i_passStarList < passStarList_length; i_passStarList++)
		{
			PassStar v_passStarList;
			v_passStarList = new PassStar();
			v_passStarList.Read(reader);
			passStarList.Add(v_passStarList);
		}
		int passrewardids_length = reader.readInt();
		// Unlike the lists, the array is replaced by one of exactly the read length, so earlier
		// contents are not kept. A negative count makes this allocation throw.
		passrewardids = new int[passrewardids_length];
		for (int i_passrewardids = 0; i_passrewardids < passrewardids_length; i_passrewardids++)
		{
			int v_passrewardids = default(int);
			v_passrewardids = reader.readInt();
			passrewardids[i_passrewardids] = v_passrewardids;
		}
		// A size of zero or below leaves optionalData as it was, which is null on a new object.
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(status);
		writer.writeInt(pass);
		writer.writeInt(lastresult);
		writer.writeInt(addAttList.Count);
		for (int i_addAttList = 0; i_addAttList < addAttList.Count; i_addAttList++)
		{
			addAttList[i_addAttList].Write(writer);
		}
		writer.writeInt(historymaxpass);
		writer.writeInt(threeStepList.Count);
		for (int i_threeStepList = 0; i_threeStepList < threeStepList.Count; i_threeStepList++)
		{
			writer.writeInt(threeStepList[i_threeStepList]);
		}
		writer.writeInt(resetcount);
		writer.writeInt(upPassStarList.Count);
		for (int i_upPassStarList = 0; i_upPassStarList < upPassStarList.Count; i_upPassStarList++)
		{
			upPassStarList[i_upPassStarList].Write(writer);
		}
		writer.writeInt(passStarList.Count);
		for (int i_passStarList = 0; i_passStarList < passStarList.Count; i_passStarList++)
		{
			passStarList[i_passStarList].Write(writer);
		}
		// The count comes from the array itself, so it always matches the number of ints written
		// after it.
		writer.writeInt(passrewardids.Length);
		for (int i_passrewardids = 0; i_passrewardids < passrewardids.Length; i_passrewardids++)
		{
			writer.writeInt(passrewardids[i_passrewardids]);
		}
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
