/// <summary>
/// Holds an equipment's current and finished succinct records together.
/// </summary>
public class EquipRefineInfo  {
    public EquipCurSuccinct equipCurSuccinct;
    public EquipFinishSuccinct equipFinishSuccinct;
}
