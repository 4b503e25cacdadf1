/// <summary>
/// An int field of the battle and role data (stats, mana, hearts, the unique id). It converts to
/// and from int both ways, so the code reads and writes it as an int: arithmetic, comparisons,
/// += and the casts all go through the int value.
/// </summary>
public struct SafeInt
{
    private int value;

    public SafeInt(int value)
    {
        this.value = value;
    }

    public static implicit operator SafeInt(int value)
    {
        return new SafeInt(value);
    }

    public static implicit operator int(SafeInt safeInt)
    {
        return safeInt.value;
    }

    public override string ToString()
    {
        return value.ToString();
    }
}
