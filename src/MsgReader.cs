using System;

/// <summary>
/// Reads the body of one server message.
/// Wire format, shared by MsgReader, MsgWriter, BytesReader and BytesWriter:
/// - byte 1 byte; short 2 bytes; int 4 bytes; long 8 bytes; all multi-byte values big-endian;
/// - a string (readUTF/writeUTF) is a 4-byte big-endian byte count followed by that many UTF-8 bytes;
/// - a SafeInt travels as a plain int.
/// A request (MsgWriter.ms) starts with a 6-byte header: short serial ID, ushort length of the
/// whole message including the header, short message ID; the body follows.
/// </summary>
public class MsgReader : BytesReader
{
    public MsgReader(byte[] content) : base(content ?? new byte[0])
    {
    }

    public byte[] readBytes(int len)
    {
        return reader.ReadBytes(len);
    }

    public int readSafeInt()
    {
        return readInt();
    }
}
