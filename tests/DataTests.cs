using System;
using System.IO;
using System.Text;
using Xunit;

// AES, DataReader decoding, Packet encodings.
public class DataTests
{
    [Fact]
    public void Aes_RoundTripsText_AndAWrongKeyGivesNull()
    {
        byte[] text = Encoding.UTF8.GetBytes("print('遊戲') -- lua");
        byte[] enc = CryptUtils.EnCrypt(text, ProjectSetting.Project_EnCrypt_Key, ProjectSetting.Project_EnCrypt_IV);
        Assert.NotEqual(text, enc);
        Assert.Equal(0, enc.Length % 16);
        Assert.Equal(text, CryptUtils.DeCrypt(enc, ProjectSetting.Project_EnCrypt_Key, ProjectSetting.Project_EnCrypt_IV));

        byte[] wrong = (byte[])ProjectSetting.Project_EnCrypt_Key.Clone();
        wrong[0] ^= 1;
        Assert.Null(CryptUtils.DeCrypt(enc, wrong, ProjectSetting.Project_EnCrypt_IV));
    }

    [Fact]
    public void DataReader_ReadsEachTypeWithAndWithoutDecode_AsRawXorKeyMinusOffset()
    {
        byte xor1 = 0x5A, offset = 3;
        ushort xor2 = 0x1234;
        uint xor4 = 0xA5A5F00F;
        var ms = new MemoryStream();
        var w = new BinaryWriter(ms);
        w.Write((byte)((10 + offset) ^ xor1));
        w.Write((byte)0x05);
        w.Write((ushort)((1000 + offset) ^ xor2));
        w.Write((short)((-7 + offset) ^ xor2));
        w.Write((uint)((70000u + offset) ^ xor4));
        w.Write((int)((-123456 + offset) ^ (int)xor4));
        w.Write((ushort)4660);
        w.Write(2.5d);
        byte[] reversed = Encoding.UTF8.GetBytes("abc");
        Array.Reverse(reversed);
        w.Write((byte)3); w.Write(reversed);
        byte[] big5 = Encoding.GetEncoding("big5").GetBytes("中文 ");
        w.Write((byte)big5.Length); w.Write(big5);
        byte[] uni = Encoding.Unicode.GetBytes("é名");
        w.Write((ushort)uni.Length); w.Write(uni);
        w.Write(reversed); w.Write((byte)7);
        ms.Position = 0;

        var r = new DataReader(new BinaryReader(ms), xor1, xor2, xor4, offset);
        Assert.Equal(10, r.ReadByte(true));
        Assert.Equal(0x05, r.ReadByte(false));
        Assert.Equal(1000, r.ReadUInt16());
        Assert.Equal(-7, r.ReadInt16(true));
        Assert.Equal(70000u, r.ReadUInt32());
        Assert.Equal(-123456, r.ReadInt32(true));
        Assert.Equal(4660, r.ReadUInt16(false));
        Assert.Equal(2.5d, r.ReadDouble());
        Assert.Equal("abc", r.ReadString(3));
        Assert.Equal("中文", r.ReadBig5String());
        Assert.Equal("é名", r.ReadUString());
        Assert.Equal("abc", r.ReadCharString(3, true));
        Assert.Equal(7, r.ReadByte(false));
        Assert.Equal(r.Length, r.Position);

        // The one-argument form has no keys: it reads values as stored.
        ms.Position = 0;
        var plain = new DataReader(new BinaryReader(ms));
        Assert.Equal((byte)((10 + offset) ^ xor1), plain.ReadByte());
        // The XOR comes before the offset, and the byte wraps: (0x05 ^ 0x01) - 6 = 254.
        ms.Position = 1;
        Assert.Equal(254, new DataReader(new BinaryReader(ms), 1, 0, 0, 6).ReadByte());
    }

    public class Record
    {
        public const int Version = 9;
        public byte kind;
        public bool flag;
        public short s;
        public ushort u;
        public int i;
        public uint ui;
        public long l;
        public ulong ul;
        public float f;
        public double d;
        public DateTime when = new DateTime(2000, 1, 2);
        public string name = "";
        [Array(3)]
        public ushort[] list;
    }

    public class Part { public int id; public string text = ""; }
    public class Holder
    {
        public string name;
        public Part part;
        [Array(2)]
        public string[] names;
        [Array(2)]
        public Part[] parts;
    }

    [Fact]
    public void Packet_RecordFieldsLeftNull_WriteAsBlankAndReadBackByTheFieldType()
    {
        var p = new Packet();
        p.Write(new Holder { names = new[] { "a", null }, parts = new[] { new Part { id = 5, text = "t" }, null } });
        p.Write(new Holder { name = "n", part = new Part { id = 1 }, names = new[] { "b", "c" }, parts = new[] { new Part(), new Part { id = 6 } } });

        Holder first = p.Read(new Holder());
        Assert.Equal("", first.name);
        Assert.Equal(0, first.part.id);
        Assert.Equal(new[] { "a", "" }, first.names);
        Assert.Equal("t", first.parts[0].text);
        Assert.Equal(0, first.parts[1].id);
        Holder second = p.Read(new Holder());
        Assert.Equal(new[] { "b", "c" }, second.names);
        Assert.Equal(6, second.parts[1].id);
        Assert.Equal(0, p.Length);
    }

    [Fact]
    public void Packet_WritesAndReadsBackEachEncoding()
    {
        var p = new Packet();
        p.AddByte(200);
        p.AddUshort(65000);
        p.AddUint(4000000000);
        p.AddUlong(ulong.MaxValue - 5);
        p.AddString(Packet.EncodingType.Utf8, "héllo");
        p.AddString(Packet.EncodingType.Unicode, new string('x', 300), 2);
        p.AddStringFixedSize(Packet.EncodingType.Utf8, "ab", 8);
        p.AddSystemString("繁體");
        p.AddUnicodeString("名字");
        byte[] b64 = Encoding.ASCII.GetBytes(Convert.ToBase64String(Encoding.UTF8.GetBytes("base64 text")).TrimEnd('='));
        p.AddUshort((ushort)b64.Length);
        p.WriteBytes(b64, 0, b64.Length);
        p.WriteBytes(new byte[] { 1, 2, 3 });
        var rec = new Record { kind = 7, flag = true, s = -5, u = 6, i = -70000, ui = 8, l = -9, ul = 10, f = 1.5f, d = 2.25, when = new DateTime(2024, 5, 6, 7, 8, 9), name = "記錄", list = new ushort[] { 11, 12, 13 } };
        p.Write(rec);

        Assert.Equal(200, p.ReadByte());
        Assert.Equal(65000, p.ReadUInt16());
        Assert.Equal(4000000000u, p.ReadUInt32());
        Assert.Equal(ulong.MaxValue - 5, p.ReadUInt64());
        Assert.Equal("héllo", p.ReadString(Packet.EncodingType.Utf8, p.ReadByte()));
        Assert.Equal(new string('x', 300), p.ReadString(Packet.EncodingType.Unicode, p.ReadUInt16()));
        Assert.Equal("ab\0", p.ReadString(Packet.EncodingType.Utf8, p.ReadByte(), 0));
        p.ReadBytes(5);
        Assert.Equal("繁體", p.ReadSystemString());
        Assert.Equal("名字", p.ReadUnicodeString());
        Assert.Equal("base64 text", p.ReadBase64String());
        Assert.Equal(new byte[] { 1, 2, 3 }, p.ReadBytes());
        Record back = p.Read(new Record());
        Assert.Equal(0, p.Length);
        Assert.Equal(Newtonsoft.Json.JsonConvert.SerializeObject(rec), Newtonsoft.Json.JsonConvert.SerializeObject(back));

        // Reads past the written data give the default and leave the cursor.
        var empty = new Packet();
        empty.AddByte(1);
        empty.ReadByte();
        Assert.Equal(0, empty.ReadBytes(100).Length);
        empty.DecReadIdx(5);
        Assert.Equal(1, empty.ReadIndex);
        empty.MoveDataToHead();
        Assert.Equal(0, empty.WriteIndex);
    }
}
