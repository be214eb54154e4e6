using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Coroutines;

// The coroutine helper over the engine's frame loop.
public class CoroutinesTests
{
    readonly List<string> log = new List<string>();

    IEnumerator Steps(string name, int count)
    {
        for (int i = 0; i < count; i++)
        {
            log.Add(name + i);
            yield return null;
        }
    }

    IEnumerator Nested()
    {
        log.Add("outer");
        yield return Steps("child", 2);
        yield return new WaitForSeconds(0.1f);
        log.Add("after");
    }

    IEnumerator Waits(CoroutineEvent ev, string name)
    {
        log.Add(name + "-wait");
        yield return ev;
        log.Add(name + "-go");
    }

    IEnumerator Throws()
    {
        yield return null;
        throw new InvalidOperationException("broken step");
    }

    IEnumerator Forever()
    {
        while (true) yield return null;
    }

    [Fact]
    public void Start_NotifiesOkTimeoutBreakAndError_AndCountsRunningCoroutines()
    {
        PlayerLoop.RunFrame();
        int before = coroutineCount;
        var causes = new Dictionary<string, ENotifyCause>();
        CoroutineNotify note = (info, cause) => causes[(string)info.sender ?? info.errorMessage] = cause;

        CoroutineInfo nested = Start(Nested(), note, "nested");
        CoroutineInfo timed = Start(Forever(), note, "timed", 0.5f);
        Start(Forever(), note, "stopped");
        Start(Throws(), note, null);
        Start(Steps("none", 0), note, "empty");
        Assert.True(nested.IsRunning);
        Assert.Equal(before + 4, coroutineCount);

        StopCoroutine("stopped");
        TestSetup.RunFrames(() => !timed.IsRunning, 200);

        Assert.Equal(ENotifyCause.Ok, causes["nested"]);
        Assert.Equal(new[] { "outer", "child0", "child1", "after" }, log);
        Assert.Equal(ENotifyCause.TimeOut, causes["timed"]);
        Assert.Equal(ENotifyCause.Break, causes["stopped"]);
        Assert.Equal(ENotifyCause.Error, causes["broken step"]);
        Assert.Equal(ENotifyCause.Ok, causes["empty"]);
        Assert.Equal(before, coroutineCount);
        Assert.False(Exist(nested));
    }

    [Fact]
    public void CoroutineEvent_HoldsCoroutinesUntilContinued()
    {
        var ev = new CoroutineEvent();
        var seen = new List<ENotifyCause>();
        CoroutineInfo a = Start(Waits(ev, "a"), (i, c) => seen.Add(c));
        Start(Waits(ev, "b"));
        Start(Waits(ev, "c"));
        for (int i = 0; i < 5; i++) PlayerLoop.RunFrame();
        Assert.Equal(new[] { "a-wait", "b-wait", "c-wait" }, log);
        Assert.True(a.IsRunning);

        ev.Continue();
        TestSetup.RunFrames(() => !a.IsRunning, 10);
        Assert.Equal(ENotifyCause.Ok, seen[0]);
        Assert.DoesNotContain("b-go", log);

        ev.ContinueAll();
        for (int i = 0; i < 3; i++) PlayerLoop.RunFrame();
        Assert.Contains("b-go", log);
        Assert.Contains("c-go", log);
    }

    /// <summary>A frame whose Update takes 2 ms, after the coroutine helper's own Update.</summary>
    class SlowUpdate : MonoBehaviour
    {
        void Update() { System.Threading.Thread.Sleep(2); }
    }

    [Fact]
    public void SetCostTimeLimit_PostponesStepsPastASlowFrameButEveryCoroutineStillFinishes()
    {
        SetCostTimeLimit(1000, 0.001f);
        GameObject slow = new GameObject("slow");
        slow.AddComponent<SlowUpdate>();
        try
        {
            CoroutineInfo info = Start(Steps("slow", 5));
            PlayerLoop.RunFrame();
            // The slow frame has spent the budget before the coroutine's turn: its step waits.
            Assert.Equal(new[] { "slow0" }, log);
            TestSetup.RunFrames(() => !info.IsRunning, 100);
            Assert.Equal(5, log.Count);
        }
        finally
        {
            SetCostTimeLimit(0, 0);
            UnityEngine.Object.Destroy(slow);
        }
    }
}
