/// <summary>
/// Overrides CollectObservers with an empty body, so this class registers no message ids.
/// </summary>
public class AamacrosGCMessage : GCMessage
{
    protected override void CollectObservers()
    {

    }

}
