/*
 * Serializes a pass record: the pass and passRole ints, a count-prefixed list of PassHero entries,
 * then an optional byte block. Each PassHero reads and writes its own level and optional block
 * through the same reader or writer.
 */
using System.Collections.Generic;

public class Pass
{
	public int pass;
	public int passRole;
	public List<PassHero> passHeroList = new List<PassHero>();
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		this.pass = reader.readInt();
		this.passRole = reader.readInt();
		
		int passHeroListSize = reader.readInt();
		for (int i = 0; i < passHeroListSize; i++) {
			PassHero passHero = new PassHero();
			passHero.Read(reader);
			this.passHeroList.Add(passHero);
		}
		this.optionalSize = reader.readShort();
		if (optionalSize > 0) {
			this.optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.pass);
		writer.writeInt(this.passRole);
		
		// Writing the list's current Count keeps the prefix equal to the number of entries that
		// follow.
		int passHeroListSize = this.passHeroList.Count;
		writer.writeInt(passHeroListSize);
		for (int i = 0; i < passHeroListSize; i ++) {
			this.passHeroList[i].Write(writer);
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
