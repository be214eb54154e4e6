/*
 * Wraps a BinaryReader and unmasks the numbers it reads: each value is XORed with a key sized to
 * its type, then has a one-byte offset subtracted. The keys and offset are fixed at construction,
 * and the one-argument constructor sets them all to zero, so the decoding overloads then return
 * raw values. Overloads with decode or computeXOR/computeOffset flags let a caller skip either
 * step per read, and byte-key overloads swap in a caller-given key. String readers decode
 * length-prefixed or fixed-length text as UTF-8, Big5 or UTF-16, some with their bytes reversed,
 * and static helpers expose the shared UTF-8 encoding and an in-place array XOR.
 */
using System;
using System.IO;
using System.Text;

public class DataReader
{
    /// <summary>
    /// Shared by the fixed-length string readers and the static helpers; ReadString() uses the
    /// BinaryReader's own encoding instead.
    /// </summary>
    public static readonly Encoding encoding = Encoding.GetEncoding("UTF-8");
    public static readonly Encoding big5encoding = Encoding.GetEncoding("big5");

    /// <summary>
    /// Every read goes through this one reader, so values must be read in the exact order the data
    /// was written.
    /// </summary>
    private BinaryReader reader;
    private byte xor1;
    /// <summary>
    /// Used for 16-bit values and also by ReadSByte, where the final sbyte cast keeps only its low
    /// byte.
    /// </summary>
    private ushort xor2;
    private uint xor4;
    /// <summary>
    /// Subtracted after the XOR in every decoding path, with the result wrapping within the target
    /// type's width.
    /// </summary>
    private byte offset;
    public DataReader(BinaryReader reader, byte xor1, ushort xor2, uint xor4, byte offset)
    {
        this.reader = reader;
        this.xor1 = xor1;
        this.xor2 = xor2;
        this.xor4 = xor4;
        this.offset = offset;
    }

    /// <summary>
    /// XOR with zero and subtracting zero change nothing, so every decoding overload returns the
    /// raw value.
    /// </summary>
    public DataReader(BinaryReader reader) : this(reader, 0, 0, 0, 0)
    {
    }


    /// <summary>
    /// Setting this seeks the underlying stream, which throws if that stream is not seekable.
    /// </summary>
    public long Position
    {
        get { return reader.BaseStream.Position; }
        set { reader.BaseStream.Position = value; }
    }

    public long Length
    {
        get { return reader.BaseStream.Length; }
    }

    /// <summary>
    /// ReadByte
    /// </summary>
    public byte ReadByte()
    {
        // The XOR and subtraction run in int, and the byte cast wraps the result: raw 0x5A, xor1
        // 0x0F and offset 3 give 0x55 - 3 = 0x52, while an XOR result of 0x01 gives 0xFE.
        return (byte)((reader.ReadByte() ^ xor1) - offset);
    }
    public byte ReadByte(bool decode)
    {
        if(decode)
        {
            return ReadByte();
        }
        else
        {
            return reader.ReadByte();
        }
    }
        /// <summary>
        /// XOR is applied before the offset; passing true for both matches ReadByte(), and passing
        /// false for both matches ReadByte(false).
        /// </summary>
        public byte ReadByte(bool computeXOR, bool computeOffset)
    {
        byte result = reader.ReadByte();
        if (computeXOR)
        {
            result = (byte)(result ^ xor1);
        }
        if (computeOffset)
        {
           result = (byte)(result - offset);
        }
        return result;
    }

    /// <summary>
    /// ReadSByte
    /// </summary>
    public sbyte ReadSByte()
    {
        // The sbyte is sign-extended to int before the XOR with the 16-bit key, so the cast back
        // keeps only the low eight bits.
        return (sbyte)((reader.ReadSByte() ^ xor2) - offset);
    }
    public sbyte ReadSByte(bool decode)
    {
        if (decode)
        {
            return ReadSByte();
        }
        else
        {
            return reader.ReadSByte();
        }
    }
    public sbyte ReadSByte(bool computeXOR, bool computeOffset)
    {
        sbyte result = reader.ReadSByte();
        if (computeXOR)
        {
            result = (sbyte)(result ^ xor2);
        }
        if (computeOffset)
        {
            result = (sbyte)(result - offset);
        }
        return result;
    }
    /// <summary>
    /// The caller's key replaces the stored one, but the stored offset is still subtracted.
    /// </summary>
    public sbyte ReadSByte(byte xor)
    {
        return (sbyte)((reader.ReadSByte() ^ xor) - offset);
    }

    /// <summary>
    /// ReadInt16
    /// </summary>
    public short ReadInt16()
    {
        // The short and the ushort key are both widened to int, so the cast keeps the low 16 bits
        // of the XOR minus offset.
        return (short)((reader.ReadInt16() ^ xor2) - offset);
    }
    public short ReadInt16(bool decode)
    {
        if (decode)
        {
            return ReadInt16();
        }
        else
        {
            return reader.ReadInt16();
        }
    }
    public short ReadInt16(bool computeXOR, bool computeOffset)
    {
        short result = reader.ReadInt16();
        if (computeXOR)
        {
            result = (short)(result ^ xor2);
        }
        if (computeOffset)
        {
            result = (short)( result - offset);
        }
        return result;
    }
    public short ReadInt16(byte xor)
    {
        return (short)((reader.ReadInt16() ^ xor) - offset);
    }

    /// <summary>
    /// ReadUInt16
    /// </summary>
    public ushort ReadUInt16()
    {
        return (ushort)((reader.ReadUInt16() ^ xor2) - offset);
    }
    public ushort ReadUInt16(bool decode)
    {
        if (decode)
        {
            return ReadUInt16();
        }
        else
        {
            return reader.ReadUInt16();
        }
    }
    public ushort ReadUInt16(bool computeXOR, bool computeOffset)
    {
        ushort result = reader.ReadUInt16();
        if (computeXOR)
        {
            result = (ushort)(result ^ xor2);
        }
        if (computeOffset)
        {
            result = (ushort)(result - offset);
        }
        return result;
    }
    public ushort ReadUInt16(byte xor)
    {
        return (ushort)((reader.ReadUInt16() ^ xor) - offset);
    }

    /// <summary>
    /// ReadUInt32
    /// </summary>
    public uint ReadUInt32()
    {
        // Unsigned arithmetic: an XOR result smaller than offset wraps to a large value under the
        // default unchecked context.
        return (reader.ReadUInt32() ^ xor4) - offset;
    }
    public uint ReadUInt32(bool decode)
    {
        if (decode)
        {
            return ReadUInt32();
        }
        else
        {
            return reader.ReadUInt32();
        }
    }
    public uint ReadUInt32(bool computeXOR, bool computeOffset)
    {
        uint result = reader.ReadUInt32();
        if (computeXOR)
        {
            result = result ^ xor4;
        }
        if (computeOffset)
        {
            result = result - offset;
        }
        return result;
    }

    /// <summary>
    /// ReadInt32
    /// </summary>
    public int ReadInt32()
    {
        // An int XOR a uint is computed as long, so the int cast keeps the low 32 bits of the
        // result.
        return (int)((reader.ReadInt32() ^ xor4) - offset);
    }
    public int ReadInt32(bool decode)
    {
        if (decode)
        {
            return ReadInt32();
        }
        else
        {
            return reader.ReadInt32();
        }
    }
    public int ReadInt32(bool computeXOR, bool computeOffset)
    {
        int result = reader.ReadInt32();
        if (computeXOR)
        {
            result = (int)(result ^ xor4);
        }
        if (computeOffset)
        {
            result = result - offset;
        }
        return result;
    }

    /// <summary>
    /// Returned exactly as stored, with no XOR or offset applied.
    /// </summary>
    public double ReadDouble()
    {
        return reader.ReadDouble();
    }

    /// <summary>
    /// ReadString
    /// </summary>
    public string ReadString()
    {
        // Reads the BinaryReader's own 7-bit-encoded length prefix and is not unmasked.
        return reader.ReadString();
    }

    public string ReadString(int length)
    {
        // Consumes one leading byte that plays no part in the result, so length + 1 bytes are read
        // in total.
        byte l = reader.ReadByte();
        byte[] bytes = reader.ReadBytes(length);
        Array.Reverse(bytes);
        return encoding.GetString(bytes);
    }

    public string ReadBig5String(bool bTrim = true)
    {
        byte l = reader.ReadByte();
        // A one-byte prefix caps the text at 255 bytes; near the end of the stream ReadBytes can
        // return fewer bytes.
        byte[] bytes = reader.ReadBytes(l);
        if(bTrim)
        {
            return big5encoding.GetString(bytes).Trim();
        }
        else
        {
            return big5encoding.GetString(bytes);
        }
    }

    public string ReadUString()
    {
        ushort scount = reader.ReadUInt16();
        // The prefix counts bytes, not characters: a count of 6 decodes as three UTF-16
        // characters.
        Byte[] arraybyte = reader.ReadBytes(scount);
        return System.Text.Encoding.Unicode.GetString(arraybyte);
    }

    public string ReadCharString(int length)
    {
        byte[] bytes = reader.ReadBytes(length);
        // The bytes are stored in reverse order: stored 0x63 0x62 0x61 becomes "abc".
        Array.Reverse(bytes);
        return encoding.GetString(bytes);
    }

    public string ReadString(int length, bool decode)
    {
        if (decode)
        {
            return ReadString(length);
        }
        else
        {
            // This branch also skips the leading byte, so both branches consume length + 1 bytes;
            // only decode reverses them.
            reader.ReadByte();
            byte[] bytes = reader.ReadBytes(length);
            return encoding.GetString(bytes);
        }
    }

    /// <summary>
    /// Either way the stream moves forward length bytes; decode reads them byte-reversed.
    /// </summary>
    public string ReadCharString(int length, bool decode)
    {
        if (decode)
        {
            return ReadCharString(length);
        }
        else
        {
            byte[] bytes = reader.ReadBytes(length);

            return encoding.GetString(bytes);
        }
    }

    public byte[] ReadBytes(int length, bool decode)
    {
        // The decode flag is not consulted; length raw bytes are returned.
        return reader.ReadBytes(length);
    }
        
    //xor解码
    public static void Decode(ref byte[] encodeBytes, byte[] decodeBytes)
    {
        // decodeBytes must be at least as long as encodeBytes, or indexing throws
        // IndexOutOfRangeException; the key is applied byte for byte at the same index.
        for(int i = 0; i < encodeBytes.Length; i++)
        {
            encodeBytes[i] = (byte)(encodeBytes[i] ^ decodeBytes[i]);
        }
    }

    public static string GetString(byte[] bytes)
    {
        return encoding.GetString(bytes);
    }

    public static String GetString(byte[] bytes, int index, int count)
    {
        return encoding.GetString(bytes, index, count);
    }

    public static Byte[] GetBytes(String text)
    {
        return encoding.GetBytes(text);
    }
}
