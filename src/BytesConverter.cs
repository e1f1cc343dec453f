/*
 * Serializes values to and from byte streams: BytesReader reads values in sequence from a byte
 * array through a MemoryStream and BinaryReader, and BytesWriter appends values to a growable
 * MemoryStream. Multi-byte integers and string length prefixes go through Converter.GetBigEndian
 * on both sides, so a writer's output is read back with the matching reader calls in the same
 * order. BytesConverter itself is an empty component.
 */
using System;
using UnityEngine;
using System.IO;
using System.Text;

/// <summary>
/// 各种数据类型和字节流相互转换
/// </summary>
public class BytesConverter : MonoBehaviour
{
}
public class BytesReader
{
    public MemoryStream ms;
    public BinaryReader reader;

    public BytesReader(byte[] byteArray)
    {
        ms = new MemoryStream(byteArray);
        reader = new BinaryReader(ms);
    }
    public void ClearStream()
    {
        ms.SetLength(0);
    }
    /// <summary>
    /// Reads up to len bytes. If the stream ends first the array comes back shorter, and a negative
    /// len makes BinaryReader throw.
    /// </summary>
    public byte[] readBytes(Int16 len)
    {
        return reader.ReadBytes(len);
    }
    public byte readByte()
    {
        return reader.ReadByte();
    }


    public Int16 readShort()
    {
        return Converter.GetBigEndian(reader.ReadInt16());
    }
    public Int32 readInt()
    {
        return Converter.GetBigEndian(reader.ReadInt32());
    }
    public Int64 readLong()
    {
        return Converter.GetBigEndian(reader.ReadInt64());
    }

    /// <summary>
    /// Expects a 4-byte prefix counting UTF-8 bytes, not characters, then that many bytes. A
    /// truncated stream gives a shorter array, which is decoded as far as it goes.
    /// </summary>
    public string readUTF()
    {
        Int32 leng = Converter.GetBigEndian(reader.ReadInt32());
        byte[] temp = reader.ReadBytes(leng);
        return Encoding.UTF8.GetString(temp, 0, temp.Length);
    }
}




public class BytesWriter
{
    public MemoryStream ms;
    private BinaryWriter writer;

    public BytesWriter()
    {
        ms = new MemoryStream();
        writer = new BinaryWriter(ms);
    }
    /// <summary>
    /// Truncating to zero also moves Position back to zero, so the stream can be reused from the
    /// start.
    /// </summary>
    public void ClearStream()
    {
        ms.SetLength(0);
    }
    /// <summary>
    /// WriteTo copies all of msSrc whatever its Position, appending it straight into ms.
    /// </summary>
    public void Write(MemoryStream msSrc)
    {
        msSrc.WriteTo(ms);
    }
    public void writeBytes(byte[] data)
    {
        writer.Write(data);
    }
    public void writeByte(byte value)
    {
        writer.Write(value);
    }
    public void writeShort(Int16 value)
    {
        writer.Write(Converter.GetBigEndian(value));
    }
    public void writeUShort(UInt16 value)
    {
        writer.Write(Converter.GetBigEndian(value));
    }
    public void writeInt(int value)
    {
        writer.Write(Converter.GetBigEndian(value));
    }
    public void writeLong(Int64 value)
    {
        writer.Write(Converter.GetBigEndian(value));
    }
    /// <summary>
    /// For "hé" the prefix is 3, because é takes two UTF-8 bytes.
    /// </summary>
    public void writeUTF(string value)
    {
        byte[] byteArray = Encoding.UTF8.GetBytes(value);
        writer.Write(Converter.GetBigEndian(byteArray.Length));
        writer.Write(byteArray);
    }

    public void Flush()
    {
        writer.Flush();
    }
}
