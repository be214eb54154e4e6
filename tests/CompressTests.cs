using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

public class CompressTests
{
    static byte[] Sample(int size, int seed)
    {
        var rnd = new Random(seed);
        return Enumerable.Range(0, size).Select(i => (byte)(i % 7 == 0 ? rnd.Next(256) : i % 13)).ToArray();
    }

    [Fact]
    public void Lz4_RoundTripsFilesAndBytes_AndRefusesDamagedInput()
    {
        string dir = TestSetup.NewFolder();
        byte[] data = Sample(3_000_000, 1);
        File.WriteAllBytes(Path.Combine(dir, "in.bin"), data);

        Assert.True(CompressManager.Compress(Path.Combine(dir, "in.bin"), Path.Combine(dir, "a.lz4")));
        Assert.True(CompressManager.Compress(data, Path.Combine(dir, "b.lz4")));
        byte[] packed = File.ReadAllBytes(Path.Combine(dir, "a.lz4"));
        Assert.True(packed.Length < data.Length);
        Assert.Equal(data, CompressManager.Decompress(File.ReadAllBytes(Path.Combine(dir, "b.lz4"))));

        Assert.True(CompressManager.DecompressCheck(packed, Path.Combine(dir, "out.bin")));
        Assert.Equal(data, File.ReadAllBytes(Path.Combine(dir, "out.bin")));

        // The coroutine forms write the file a block a step.
        TestSetup.RunCoroutine(CompressManager.Decompress(Path.Combine(dir, "a.lz4"), Path.Combine(dir, "co.bin")));
        Assert.Equal(data, File.ReadAllBytes(Path.Combine(dir, "co.bin")));

        byte[] damaged = (byte[])packed.Clone();
        for (int i = 20; i < 60; i++) damaged[i] ^= 0x5A;
        Assert.False(CompressManager.DecompressCheck(damaged, Path.Combine(dir, "bad.bin")));
        Assert.False(CompressManager.Compress(Path.Combine(dir, "missing.bin"), Path.Combine(dir, "c.lz4")));
        Assert.ThrowsAny<Exception>(() => CompressManager.Decompress(damaged));
    }

    static ZSourceData Source(string name, byte[] data) { return new ZSourceData { name = name, data = data }; }

    [Fact]
    public void FilePack_UnpacksThroughTheFrameLoop_AndTheTestReader()
    {
        string dir = TestSetup.NewFolder();
        UnityEngine.Application.persistentDataPath = dir;
        var files = new Dictionary<string, byte[]>
        {
            { "ui/a.ab", Sample(50_000, 2) },
            { "ui/sub/b.ab", Encoding.UTF8.GetBytes("second file") },
            { "c.bytes", Sample(1_200_000, 3) },
        };
        string pack = Path.Combine(dir, "ui001.zfp");
        long length = ZlibFilesPack.GeneratePack(pack, files.Select(f => Source(f.Key, f.Value)).ToArray());
        Assert.Equal(new FileInfo(pack).Length, length);
        byte[] packed = File.ReadAllBytes(pack);

        string outDir = Path.Combine(dir, "out") + "/";
        TestSetup.RunCoroutine(CompressManager.DataReadAndDecompress(packed, outDir));
        foreach (var f in files) Assert.Equal(f.Value, File.ReadAllBytes(outDir + f.Key));

        string testDir = Path.Combine(dir, "test") + "/";
        CompressManager.DataReadAndDeCompressTest(packed, testDir);
        foreach (var f in files) Assert.Equal(f.Value, File.ReadAllBytes(testDir + f.Key));

        // A name that climbs out of the folder is refused.
        ZlibFilesPack.GeneratePack(pack, new[] { Source("../escape.txt", new byte[] { 1 }) });
        Assert.ThrowsAny<Exception>(() => CompressManager.DataReadAndDeCompressTest(File.ReadAllBytes(pack), testDir));
        Assert.False(File.Exists(Path.Combine(dir, "escape.txt")));
        // A pack that fails, by its name or by a damaged entry, leaves the shared unpacker ready for the next.
        byte[] damaged = (byte[])packed.Clone();
        for (int i = 200; i < 260; i++) damaged[i] ^= 0x5A;
        Assert.ThrowsAny<Exception>(() => CompressManager.DataReadAndDeCompressTest(damaged, testDir));
        string again = Path.Combine(dir, "again") + "/";
        CompressManager.DataReadAndDeCompressTest(packed, again);
        foreach (var f in files) Assert.Equal(f.Value, File.ReadAllBytes(again + f.Key));
        CompressManager.Dispose();
    }

    [Fact]
    public void BasePackage_WritesPacksAndListsPerTopFolder_ThatUnpackToTheSameFiles()
    {
        string dir = TestSetup.NewFolder();
        string src = (dir + "/src").Replace("\\", "/");
        var files = new Dictionary<string, byte[]>
        {
            { "ani/a.ab", Sample(40_000, 4) },
            { "ani/deep/b.ab", Sample(10_000, 5) },
            { "map/m1", Sample(70_000, 6) },
            { "root.ab", Sample(1000, 7) },
            { "ani/skip.meta", new byte[] { 9 } },
        };
        // 400 names of 95 bytes fill more than two packs' name space.
        for (int i = 0; i < 400; i++) files["long/" + i.ToString("000") + new string('n', 87)] = new[] { (byte)i };
        foreach (var f in files)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(src, f.Key)));
            File.WriteAllBytes(Path.Combine(src, f.Key), f.Value);
        }
        string outpath = dir + "/out/";
        RMSPacker.PackBasePackage(src + "/", outpath);

        Assert.True(File.Exists(outpath + "ani/ani001.zfp"));
        Assert.True(File.Exists(outpath + "map/map001.zfp"));
        Assert.True(File.Exists(outpath + "001.zfp"));
        Assert.Contains(src + "/ani/deep/b.ab", File.ReadAllLines(outpath + "ani/ani001.txt"));

        string unpack = dir + "/unpacked/";
        foreach (string zfp in Directory.GetFiles(outpath, "*.zfp", SearchOption.AllDirectories))
            CompressManager.DataReadAndDeCompressTest(File.ReadAllBytes(zfp), unpack);
        foreach (var f in files.Where(f => !f.Key.EndsWith(".meta")))
            Assert.Equal(f.Value, File.ReadAllBytes(unpack + f.Key));
        Assert.False(File.Exists(unpack + "ani/skip.meta"));

        // The packer's own check unpacks a pack under E:/Test/ of the working folder.
        string cwd = Directory.GetCurrentDirectory();
        Directory.SetCurrentDirectory(dir);
        // Coroutines of earlier tests (FirebaseMessage's main-thread queue) may still run.
        int before = Coroutines.coroutineCount;
        try
        {
            RMSPacker.DataReadAndDecompress(outpath + "map/map001.zfp");
            TestSetup.RunFrames(() => Coroutines.coroutineCount == before);
        }
        finally { Directory.SetCurrentDirectory(cwd); }
        Assert.Equal(files["map/m1"], File.ReadAllBytes(dir + "/E:/Test/map/m1"));
    }

    [Fact]
    public void Zlib_RoundTripsFilesArraysAndTheCoroutine_AndCrcGivesTheCheckValue()
    {
        string dir = TestSetup.NewFolder();
        byte[] data = Sample(200_000, 8);
        File.WriteAllBytes(dir + "/in.bin", data);
        RMSGlobal.CompressFile(dir + "/in.bin", dir + "/z.bin");
        byte[] packed = File.ReadAllBytes(dir + "/z.bin");
        Assert.True(packed.Length < data.Length);

        RMSGlobal.DecompressFile(dir + "/z.bin", dir + "/out.bin");
        Assert.Equal(data, File.ReadAllBytes(dir + "/out.bin"));

        byte[] outArray = new byte[data.Length];
        RMSGlobal.DecompressArray(packed, outArray);
        Assert.Equal(data, outArray);

        TestSetup.RunCoroutine(RMSGlobal.DecompressToFile(packed, dir + "/co.bin"));
        Assert.Equal(data, File.ReadAllBytes(dir + "/co.bin"));

        // Damaged input: the error is logged, nothing escapes, and both files are closed.
        byte[] damaged = (byte[])packed.Clone();
        for (int i = 100; i < 200; i++) damaged[i] ^= 0x5A;
        File.WriteAllBytes(dir + "/bad.bin", damaged);
        RMSGlobal.DecompressFile(dir + "/bad.bin", dir + "/bad.out");
        RMSGlobal.DecompressArray(damaged, new byte[data.Length]);
        foreach (string name in new[] { "/bad.bin", "/bad.out" }) File.Open(dir + name, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();

        File.WriteAllText(dir + "/check.txt", "123456789");
        Assert.Equal(0xCBF43926L, RMSGlobal.GetFileCRC(dir + "/check.txt"));
        Assert.Equal(0xCBF43926L, RMSPacker.GetFileCRC(dir + "/check.txt"));
    }
}
