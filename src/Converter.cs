/*
 * Readers pull raw values through BinaryReader and pass them through GetBigEndian, which reverses
 * the bytes on a little-endian host. The same swap converts in both directions.
 */
using System;
using System.Buffers.Binary;
using System.IO;

/// <summary>
/// Byte-order helpers for the wire format: every multi-byte value on the wire is big-endian
/// (see MsgReader), while BinaryReader and BinaryWriter work little-endian.
/// </summary>
public static class Converter
{
    public static short GetBigEndian(short value)
    {
        return BitConverter.IsLittleEndian ? BinaryPrimitives.ReverseEndianness(value) : value;
    }

    public static ushort GetBigEndian(ushort value)
    {
        return BitConverter.IsLittleEndian ? BinaryPrimitives.ReverseEndianness(value) : value;
    }

    public static int GetBigEndian(int value)
    {
        return BitConverter.IsLittleEndian ? BinaryPrimitives.ReverseEndianness(value) : value;
    }

    public static long GetBigEndian(long value)
    {
        return BitConverter.IsLittleEndian ? BinaryPrimitives.ReverseEndianness(value) : value;
    }

    public static byte ReadByte(BinaryReader reader)
    {
        // A single byte has no byte order, so it is returned without conversion.
        return reader.ReadByte();
    }

    public static short ReadShort(BinaryReader reader)
    {
        return GetBigEndian(reader.ReadInt16());
    }

    public static int ReadInt(BinaryReader reader)
    {
        // Wire bytes 00 00 01 2C are read by ReadInt32 as 0x2C010000 and come back reversed as
        // 0x0000012C, which is 300.
        return GetBigEndian(reader.ReadInt32());
    }

    public static long ReadLong(BinaryReader reader)
    {
        return GetBigEndian(reader.ReadInt64());
    }
}
