/// <summary>
/// Award levels; ONE is 1, so TWO and THREE follow as 2 and 3.
/// </summary>
public enum EmAwardLevel
{
    ONE = 1,
    TWO,
    THREE
}
