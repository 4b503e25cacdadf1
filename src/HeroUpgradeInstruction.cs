/// <summary>
/// Plain data holder that ties a skill ID, text and status to hero and growth-skill templates.
/// </summary>
public class HeroUpgradeInstruction
{
    public int skillId;
    public string text;
    public HeroTemplateVO heroTmpl;
    public GrowupskillTemplateVO growupTmpl;
    public int status;
}
