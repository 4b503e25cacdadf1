/// <summary>
/// A long field of the battle data (current and maximum hp). It converts to and from long both
/// ways, so the code reads and writes it as a long, and compares it with ints and SafeInts.
/// </summary>
public struct SafeLong
{
    private long value;

    public SafeLong(long value)
    {
        this.value = value;
    }

    public static implicit operator SafeLong(long value)
    {
        return new SafeLong(value);
    }

    public static implicit operator long(SafeLong safeLong)
    {
        return safeLong.value;
    }

    public override string ToString()
    {
        return value.ToString();
    }
}
