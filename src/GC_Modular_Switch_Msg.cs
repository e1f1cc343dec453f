/*
 * Encodes a feedback int and a count-prefixed int list; unlike its sibling messages it has no
 * optional trailer after the list.
 */
using System.Collections.Generic;

public class GC_Modular_Switch_Msg
{
	public int feedback;//0成功，1失败
	public List<int> modular = new List<int> ();

	public void Read (MsgReader reader)
	{
		feedback = reader.readInt();
		int modularCount = reader.readInt();
		for (int i = 0; i < modularCount; i++) {
			modular.Add(reader.readInt());
		}
 
	}

	public void Write (MsgWriter writer)
	{
		writer.writeInt (feedback);
		int modularCount = modular.Count;
		writer.writeInt(modularCount);
		for (int i = 0; i < modularCount; i++) {
			writer.writeInt(modular[i]);
		}
 
	}
}
