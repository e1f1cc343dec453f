/*
 * Static senders for ornament actions: equipping and removing an ornament on a hero, strengthening
 * it with material ornaments, refining it, and the two grab requests for an ornament chip. Every
 * sender reuses the single static msgWriter that it inherits from CGMessage, reassigning it on
 * each call. A send therefore has to finish before the next sender runs. The field order written
 * here is the layout the server reads, so reordering or retyping a write changes the message.
 * needWait goes straight to SendPackage.
 */
using System.Collections.Generic;

/// <summary>
/// Sends the Ornament requests: each sender takes a writer for its NetMessageType ID, writes its fields
/// in the order of its CG message class, then the empty optional trailer.
/// </summary>
public class OrnamentCGMessage : CGMessage
{

	/// <summary>
	/// heroKey is written before ornamentKey, and both are longs, so swapping the arguments still
	/// compiles but sends the keys in each other's place.
	/// </summary>
	public static void CG_Unsnatch_Ornaments(long heroKey, long ornamentKey, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Unsnatch_Ornaments);
		msgWriter.writeLong(heroKey);
		msgWriter.writeLong(ornamentKey);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// This uses the same hero-then-ornament layout as CG_Unsnatch_Ornaments, with only the message
	/// ID different.
	/// </summary>
	public static void CG_Dress_Ornaments(long heroKey, long ornamentsKey, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Dress_Ornaments);
		msgWriter.writeLong(heroKey);
		msgWriter.writeLong(ornamentsKey);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Streng_Ornaments(long ornamentKey, List<long> materials, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Streng_Ornaments);
		msgWriter.writeLong(ornamentKey);
		// The list is sent as an int count followed by that many longs; for example, materials {5,
		// 9} writes 2, 5, 9 and then the trailer. An empty list sends a count of 0 and no keys,
		// while a null list throws at materials.Count before anything is sent.
		msgWriter.writeInt(materials.Count);
		for (int i_materials = 0; i_materials < materials.Count; i_materials++)
		{
			msgWriter.writeLong(materials[i_materials]);
		}
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Grab_RoleList(int ornamentsChipCode, int type, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Grab_RoleList);
		msgWriter.writeInt(ornamentsChipCode);
		msgWriter.writeInt(type);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// Layout is long rolekey, int ornamentsChipCode, int type; the last two ints appear in the
	/// same order as in CG_Grab_RoleList.
	/// </summary>
	public static void CG_Grab_OrnamentsChip(long rolekey, int ornamentsChipCode, int type, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Grab_OrnamentsChip);
		msgWriter.writeLong(rolekey);
		msgWriter.writeInt(ornamentsChipCode);
		msgWriter.writeInt(type);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// Only the ornament's key is sent.
	/// </summary>
	public static void CG_Refine_Ornaments(long ornamentsKey, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Refine_Ornaments);
		msgWriter.writeLong(ornamentsKey);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}
}
