/*
 * Builds and sends the client's artifact requests and decodes the server's artifact replies. Each
 * static sender in ArtifactCGMessage takes a writer for one message id from ObtainWriter, writes
 * its fields in a fixed order, closes with a zero short and sends. ArtifactGCMessage binds reply
 * ids to reader methods in CollectObservers. Each reader parses its message, stops if
 * MUtils.ShowGCMessageError flags the feedback, and otherwise passes the message to the matching
 * ArtifactGCHandler method. Every request id here has its reply registered at the id plus one, for
 * example 14202 and 14203.
 */
using System.Collections.Generic;
using UnityEngine;

public class ArtifactCGMessage : CGMessage
{
	//装备神器 CG(14202)
	public static void CG_Equip_Artifact(long heroKey, long artifactKey, bool needWait = true)
	{
		// msgWriter is a static field that every sender reassigns, so one packet must be fully
		// written and sent before another sender runs. The order of the writes must match the
		// order the receiver reads them in.
		msgWriter = ObtainWriter (14202);
		msgWriter.writeLong (heroKey);
		msgWriter.writeLong (artifactKey);
		// The trailing zero short is the optional-data length, the same field the Msg classes
		// write as 0 when they carry no optional bytes. Every sender here ends with it.
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
	
	//强化神器 CG(11017)
	public static void CG_Streng_Artifact(long artifactKey, int strengCount, bool needWait = true)
	{
		msgWriter = ObtainWriter (11017);
		msgWriter.writeLong (artifactKey);
		// strengCount goes out as a 4-byte int, written after the 8-byte artifact key.
		msgWriter.writeInt(strengCount);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
	
	//进阶神器 CG(14206)
	public static void CG_Advance_Artifact(long artifactKey, List<long> costArtifactKeys, bool needWait = true)
	{
		msgWriter = ObtainWriter (14206);
		msgWriter.writeLong (artifactKey);
		// The list is sent as an int count followed by that many longs. An empty list sends count
		// 0 and no keys, and a null list throws at Count after the writer has already been
		// obtained.
		int length = costArtifactKeys.Count;
		msgWriter.writeInt(length);
		for (int i = 0; i < length; i++) {
			msgWriter.writeLong(costArtifactKeys[i]);
		}
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
	
	//简化神器 CG(14208)
	public static void CG_Succinct_Artifact(long artifactKey, List<int> succinctPropList, bool needWait = true)
	{
		msgWriter = ObtainWriter (14208);
		msgWriter.writeLong (artifactKey);
		// Same layout as the advance request but with int entries, so a list [3, 5] sends count 2,
		// then 3, then 5.
		int length = succinctPropList.Count;
		msgWriter.writeInt(length);
		for (int i = 0; i < length; i++) {
			msgWriter.writeInt(succinctPropList[i]);
		}
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
	
	//转移神器 CG(14210)
	public static void CG_Transmit_Artifact(long formArtifactKey, long toArtifactKey, bool needWait = true)
	{
		msgWriter = ObtainWriter (14210);
		// The source key is written first and the target key second. The browse request at 14220
		// keeps the same order.
		msgWriter.writeLong (formArtifactKey);
		msgWriter.writeLong (toArtifactKey);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
	
	//分解神器 CG(14212)
	public static void CG_Resolve_Artifact(long artifactKey, bool needWait = true)
	{
		msgWriter = ObtainWriter (14212);
		msgWriter.writeLong (artifactKey);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
	
	//神器预分解 CG(14218)
	public static void CG_Resolve_Show_Artifact(long artifactKey, bool needWait = true)
	{
		// Same payload as the resolve request, a single key; only the message id differs.
		msgWriter = ObtainWriter (14218);
		msgWriter.writeLong (artifactKey);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
	
	
	//查看转移神器 CG(14220)
	public static void CG_Show_Browse_Artifact(long formArtifactKey, long toArtifactKey, bool needWait = true)
	{
		msgWriter = ObtainWriter (14220);
		msgWriter.writeLong (formArtifactKey);
		msgWriter.writeLong (toArtifactKey);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
}

public class ArtifactGCMessage : GCMessage
{	
	protected override void CollectObservers ()
	{
		// Each id is bound to exactly one reader. 14200 and 14201 have no matching sender in
		// ArtifactCGMessage.
		Register(14200, GC_Show_Artifact_List);
		Register(14201, GC_UpDate_Artifact_List);
		Register(14203, GC_Equip_Artifact);
		Register(11018, GC_Streng_Artifact);
		Register(14207, GC_Advance_Artifact);
		Register(14209, GC_Succinct_Artifact);
		Register(14211, GC_Transmit_Artifact);
		Register(14213, GC_Resolve_Artifact);
		Register(14219, GC_Resolve_Show_Artifact);
		Register(14221, GC_Show_Browse_Artifact);
	}

	public void GC_Show_Artifact_List(MsgReader reader)
	{
		// Read has to run before the feedback check, because feedback only holds the server's
		// value once the message has been parsed.
		GC_Show_Artifact_List_Msg msg = new GC_Show_Artifact_List_Msg ();
		msg.Read (reader);
		
		// When ShowGCMessageError returns true the handler is skipped, so ArtifactGCHandler only
		// receives messages that passed this check. The same guard repeats in every reader below.
		if (MUtils.ShowGCMessageError (msg.feedback))
			return;
		
		ArtifactGCHandler.GC_Show_Artifact_List (msg);
	}

	public void GC_UpDate_Artifact_List(MsgReader reader)
	{
		GC_UpDate_Artifact_List_Msg msg = new GC_UpDate_Artifact_List_Msg ();
		msg.Read (reader);
		
		if (MUtils.ShowGCMessageError (msg.feedback))
			return;
		
		ArtifactGCHandler.GC_UpDate_Artifact_List (msg);
	}
	
	public void GC_Equip_Artifact(MsgReader reader)
	{
		GC_Equip_Artifact_Msg msg = new GC_Equip_Artifact_Msg ();
		msg.Read (reader);
		
		if (MUtils.ShowGCMessageError (msg.feedback))
			return;
		
		ArtifactGCHandler.GC_Equip_Artifact (msg);
	}

	public void GC_Streng_Artifact(MsgReader reader)
	{
		GC_Streng_Artifact_Msg msg = new GC_Streng_Artifact_Msg ();
		msg.Read (reader);
		
		if (MUtils.ShowGCMessageError (msg.feedback))
			return;
		
		ArtifactGCHandler.GC_Streng_Artifact (msg);
	}

	public void GC_Advance_Artifact(MsgReader reader)
	{
		GC_Advance_Artifact_Msg msg = new GC_Advance_Artifact_Msg ();
		msg.Read (reader);
		
		if (MUtils.ShowGCMessageError (msg.feedback))
			return;
		
		ArtifactGCHandler.GC_Advance_Artifact (msg);
	}

	public void GC_Succinct_Artifact(MsgReader reader)
	{
		GC_Succinct_Artifact_Msg msg = new GC_Succinct_Artifact_Msg ();
		msg.Read (reader);
		
		if (MUtils.ShowGCMessageError (msg.feedback))
			return;
		
		ArtifactGCHandler.GC_Succinct_Artifact (msg);
	}

	public void GC_Transmit_Artifact(MsgReader reader)
	{
		GC_Transmit_Artifact_Msg msg = new GC_Transmit_Artifact_Msg ();
		msg.Read (reader);
		
		if (MUtils.ShowGCMessageError (msg.feedback))
			return;
		
		ArtifactGCHandler.GC_Transmit_Artifact (msg);
	}
	
	public void GC_Resolve_Artifact(MsgReader reader)
	{
		GC_Resolve_Artifact_Msg msg = new GC_Resolve_Artifact_Msg ();
		msg.Read (reader);
		
		if (MUtils.ShowGCMessageError (msg.feedback))
			return;
		
		ArtifactGCHandler.GC_Resolve_Artifact (msg);
	}
	
	public void GC_Resolve_Show_Artifact(MsgReader reader)
	{
		GC_Resolve_Show_Artifact_Msg msg = new GC_Resolve_Show_Artifact_Msg ();
		msg.Read (reader);
		
		if (MUtils.ShowGCMessageError (msg.feedback))
			return;
		
		ArtifactGCHandler.GC_Resolve_Show_Artifact (msg);
	}
	
	public void GC_Show_Browse_Artifact(MsgReader reader)
	{
		GC_Show_Browse_Artifact_Msg msg = new GC_Show_Browse_Artifact_Msg ();
		msg.Read (reader);
		
		if (MUtils.ShowGCMessageError (msg.feedback))
			return;
		ArtifactGCHandler.GC_Show_Browse_Artifact (msg);
	}
}
