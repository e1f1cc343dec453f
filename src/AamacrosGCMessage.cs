
/// <summary>
/// Subclass of GCMessage whose CollectObservers override does nothing.
/// </summary>
public class AamacrosGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
    }
}
