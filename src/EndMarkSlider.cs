/// <summary>
/// HpSlider subtype that adds no behavior beyond an empty constructor.
/// </summary>
public class EndMarkSlider:HpSlider
{
    public EndMarkSlider()
    {
    }
}
