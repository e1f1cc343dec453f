using System;
using System.IO;
using System.IO.Compression;

/// <summary>
/// The message body transforms NetService applies: zlib compression, and the encoding keyed by the
/// low byte of a request's serial ID.
/// Encoded layout: a 4-byte big-endian key word, then every data byte XORed with (key + index)
/// and rotated left by the rotation count. The key word is the key itself until the server's key
/// reply (GC_Key) has set an RSA key pair; after that it is key^e mod pq, and Decode recovers the
/// key as word^d mod pq.
/// </summary>
public static class DataHelper
{
    private static int rotation;
    private static long modulus;
    private static long publicExponent;
    private static long privateExponent;

    /// <summary>Takes the key material of the GC_Key reply: the rotation count and the RSA pair.</summary>
    public static void Init(byte b1, int pq, int e, int d, byte[] optionalData)
    {
        rotation = b1 % 8;
        modulus = (uint)pq;
        publicExponent = (uint)e;
        privateExponent = (uint)d;
    }

    public static byte[] compress(byte[] data, int length)
    {
        using (MemoryStream output = new MemoryStream())
        {
            using (ZLibStream zlib = new ZLibStream(output, CompressionLevel.Optimal, true))
            {
                zlib.Write(data, 0, length);
            }
            return output.ToArray();
        }
    }

    /// <summary>Returns null when the data is not a valid zlib stream.</summary>
    public static byte[] uncompress(byte[] data, int length)
    {
        try
        {
            using (MemoryStream input = new MemoryStream(data, 0, length))
            using (ZLibStream zlib = new ZLibStream(input, CompressionMode.Decompress))
            using (MemoryStream output = new MemoryStream())
            {
                zlib.CopyTo(output);
                return output.ToArray();
            }
        }
        catch (InvalidDataException)
        {
            return null;
        }
    }

    public static byte[] Encode(byte[] data, int length, byte key)
    {
        long word = UseRsa() ? ModPow(key, publicExponent, modulus) : key;
        byte[] result = new byte[length + 4];
        int w = (int)word;
        result[0] = (byte)(w >> 24);
        result[1] = (byte)(w >> 16);
        result[2] = (byte)(w >> 8);
        result[3] = (byte)w;
        for (int i = 0; i < length; i++)
        {
            int b = (data[i] ^ (byte)(key + i)) & 0xFF;
            result[i + 4] = (byte)((b << rotation) | (b >> (8 - rotation)));
        }
        return result;
    }

    public static byte[] Decode(byte[] data, int length)
    {
        if (length < 4)
        {
            return new byte[0];
        }
        long word = (uint)((data[0] << 24) | (data[1] << 16) | (data[2] << 8) | data[3]);
        byte key = (byte)(UseRsa() ? ModPow(word, privateExponent, modulus) : word);
        byte[] result = new byte[length - 4];
        for (int i = 0; i < result.Length; i++)
        {
            int b = data[i + 4];
            b = ((b >> rotation) | (b << (8 - rotation))) & 0xFF;
            result[i] = (byte)(b ^ (byte)(key + i));
        }
        return result;
    }

    private static bool UseRsa()
    {
        return modulus > 255 && publicExponent > 0 && privateExponent > 0;
    }

    private static long ModPow(long value, long exponent, long mod)
    {
        long result = 1;
        long b = value % mod;
        while (exponent > 0)
        {
            if ((exponent & 1) == 1)
            {
                result = (long)((ulong)result * (ulong)b % (ulong)mod);
            }
            b = (long)((ulong)b * (ulong)b % (ulong)mod);
            exponent >>= 1;
        }
        return result;
    }
}
