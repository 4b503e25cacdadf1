/// <summary>
/// Indexes of the club's daily counters; a club red point carries one as its param1.
/// </summary>
public class ClubData
{
    public enum Idx
    {
        ContributionTimes = 1,
    }
}
