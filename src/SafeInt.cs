/// <summary>
/// An int kept masked in memory, so a memory scanner does not find the plain value. It reads and
/// writes as an int.
/// </summary>
[System.Serializable]
public struct SafeInt : System.IComparable<SafeInt>
{
    private const int MASK_SEED = 0x5A3C96E1;

    private int maskedValue;
    private int mask;

    public SafeInt(int value)
    {
        mask = MASK_SEED ^ (int)System.DateTime.Now.Ticks;
        maskedValue = value ^ mask;
    }

    public int Value
    {
        get { return maskedValue ^ mask; }
    }

    public static implicit operator int(SafeInt safe)
    {
        return safe.Value;
    }

    public static implicit operator SafeInt(int value)
    {
        return new SafeInt(value);
    }

    public static SafeInt operator ++(SafeInt safe)
    {
        return new SafeInt(safe.Value + 1);
    }

    public static SafeInt operator --(SafeInt safe)
    {
        return new SafeInt(safe.Value - 1);
    }

    /// <summary>
    /// Compares the plain values, so lists sort by a SafeInt key (hero level).
    /// </summary>
    public int CompareTo(SafeInt other)
    {
        return Value.CompareTo(other.Value);
    }

    public override string ToString()
    {
        return Value.ToString();
    }
}
