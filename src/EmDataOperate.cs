/// <summary>
/// Data operation kinds, implicitly 0 for remove, 1 for add and 2 for count change.
/// </summary>
public enum EmDataOperate
{
    RemoveItem,
    AddItem,
    CountChange
}
