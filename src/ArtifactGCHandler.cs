/// <summary>
/// Applies artifact server replies to ArtifactDataCenter: bag lists and updates, strengthening,
/// splitting, previews, and the advance and inheritance results. The advance and inheritance
/// results also close their related panels.
/// </summary>
public class ArtifactGCHandler
{
	public static void GC_Show_Artifact_List(GC_Show_Artifact_List_Msg msg)
	{
		ArtifactDataCenter.ReceiveArtifactInBag(msg.showArtifactList);
	}

	public static void GC_UpDate_Artifact_List(GC_UpDate_Artifact_List_Msg msg)
	{
		ArtifactDataCenter.UpdateArtifactInBag(msg.updateArtifactList, msg.statusType);
	}

	public static void GC_Equip_Artifact(GC_Equip_Artifact_Msg msg)
	{
	}

	public static void GC_Streng_Artifact(GC_Streng_Artifact_Msg msg)
	{
		ArtifactDataCenter.ReceiveStrengthenResult(msg);
	}

	public static void GC_Advance_Artifact(GC_Advance_Artifact_Msg msg)
	{
		// The flag is set before the advance panel closes, so it is already true when the close
		// runs.
		ArtifactDataCenter.isAdvance = true;
		UIPanelManagerLocal.instance.ClosePanel("City/ArtifactAdvancePanel", false);
	}

	public static void GC_Succinct_Artifact(GC_Succinct_Artifact_Msg msg)
	{
	}

	public static void GC_Transmit_Artifact(GC_Transmit_Artifact_Msg msg)
	{
		// The inheritance flag and data update both happen before the two inheritance panels
		// close. No message fields are read.
		ArtifactDataCenter.isInheritance = true;
		ArtifactDataCenter.ReceiveInheritanceData();
		UIPanelManagerLocal.instance.ClosePanel("City/ArtifactInheritancePanel", false);
		UIPanelManagerLocal.instance.ClosePanel("City/ArtifactInheritanceInfoPanel", false);
	}

	public static void GC_Resolve_Artifact(GC_Resolve_Artifact_Msg msg)
	{
		ArtifactDataCenter.ReceiveSplitArtifactResult();
	}

	public static void GC_Resolve_Show_Artifact(GC_Resolve_Show_Artifact_Msg msg)
	{
		ArtifactDataCenter.ReceiveSplitShowItem(msg);
	}

	public static void GC_Show_Browse_Artifact(GC_Show_Browse_Artifact_Msg msg)
	{
		ArtifactDataCenter.ReceiveTransmitPrew(msg);
	}
}
