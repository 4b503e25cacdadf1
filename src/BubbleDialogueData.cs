/// <summary>
/// Pairs a bubble dialogue template with its remaining delay in seconds.
/// </summary>
public class BubbleDialogueData
{
    public BubbleDialogueTemplateVO tmpl;
    public float countdown;
}
