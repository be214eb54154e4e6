using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using Xunit;

// The engine stand-in is one static world, as Unity's is: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class TestSetup
{
    /// <summary>Registers the code-page encodings once (big5, gb2312), as the host does.</summary>
    [ModuleInitializer]
    internal static void Init()
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        // RMSGlobal keeps the StreamingAssets Lua folder from the first use, as the game does.
        UnityEngine.Application.streamingAssetsPath = NewFolder();
        UnityEngine.Application.persistentDataPath = NewFolder();
    }

    /// <summary>A new empty folder under the system's temporary folder.</summary>
    internal static string NewFolder()
    {
        string dir = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    class Runner : UnityEngine.MonoBehaviour { }

    /// <summary>Runs a coroutine on the frame loop, as a MonoBehaviour would, until it ends.</summary>
    internal static void RunCoroutine(System.Collections.IEnumerator routine, int max = 10000)
    {
        bool done = false;
        UnityEngine.GameObject host = new UnityEngine.GameObject("runner");
        host.AddComponent<Runner>().StartCoroutine(Then(routine, () => done = true));
        RunFrames(() => done, max);
        UnityEngine.Object.Destroy(host);
    }

    static System.Collections.IEnumerator Then(System.Collections.IEnumerator routine, Action done)
    {
        yield return routine;
        done();
    }

    /// <summary>Runs frames until done() is true, at most max frames.</summary>
    internal static void RunFrames(Func<bool> done, int max = 10000)
    {
        for (int i = 0; i < max && !done(); i++)
        {
            UnityEngine.PlayerLoop.RunFrame();
            System.Threading.Thread.Sleep(1);
        }
        Assert.True(done(), "did not finish within " + max + " frames");
    }

    /// <summary>
    /// Runs frames with real time passing (which sockets, servers and the map's timers follow) until
    /// done() is true, for at most the given milliseconds; tells whether done() came true.
    /// </summary>
    internal static bool Wait(Func<bool> done, int milliseconds = 5000)
    {
        System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        RunFrames(() => done() || clock.ElapsedMilliseconds > milliseconds, int.MaxValue);
        return done();
    }
}
