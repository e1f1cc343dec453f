/// <summary>
/// Delegate shapes for writing values to a JsonWriter or converting inputs, plus PropertyMetadata
/// pairing a member with its type and a field flag.
/// </summary>
internal delegate void ExporterFunc(object obj, JsonWriter writer);

public delegate void ExporterFunc<T>(T obj, JsonWriter writer);

internal delegate object ImporterFunc(object input);

public delegate TValue ImporterFunc<TJson, TValue>(TJson input);

public delegate IJsonWrapper WrapperFactory();

internal struct PropertyMetadata
{
    public System.Reflection.MemberInfo Info;
    public bool IsField;
    public System.Type Type;
}
