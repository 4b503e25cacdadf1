/// <summary>
/// Two arrow directions: Up is 0 and Down is 1.
/// </summary>
public enum EmArrowStatus
{
    Up,
    Down
}
