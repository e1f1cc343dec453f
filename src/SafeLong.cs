/// <summary>
/// A long kept masked in memory, so a memory scanner does not find the plain value. It reads and
/// writes as a long.
/// </summary>
[System.Serializable]
public struct SafeLong
{
    private const long MASK_SEED = 0x2F6B1D7A5A3C96E1;

    private long maskedValue;
    private long mask;

    public SafeLong(long value)
    {
        mask = MASK_SEED ^ System.DateTime.Now.Ticks;
        maskedValue = value ^ mask;
    }

    public long Value
    {
        get { return maskedValue ^ mask; }
    }

    public static implicit operator long(SafeLong safe)
    {
        return safe.Value;
    }

    public static implicit operator SafeLong(long value)
    {
        return new SafeLong(value);
    }

    public static SafeLong operator ++(SafeLong safe)
    {
        return new SafeLong(safe.Value + 1);
    }

    public static SafeLong operator --(SafeLong safe)
    {
        return new SafeLong(safe.Value - 1);
    }

    public override string ToString()
    {
        return Value.ToString();
    }
}
