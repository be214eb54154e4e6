using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>CGParticle shows effects loaded through CGResource.</summary>
public class ParticleTests : IDisposable
{
    public ParticleTests()
    {
        PlayerLoop.Reset();
        CGParticle.ReleaseAllCache();
        CGParticle.SwitchParticle(true);
        TestResources.Install(new Dictionary<string, Dictionary<string, byte[]>>
        {
            { "particle/particle_00007", new Dictionary<string, byte[]> { { "Particle_00007.prefab", new byte[0] } } },
        });
    }

    public void Dispose()
    {
        CGParticle.ReleaseAllCache();
        PlayerLoop.Reset();
    }

    /// <summary>The effect's loaded prefab, as CGParticle keeps it.</summary>
    static GameObject Cached(ushort id)
    {
        var cache = (Dictionary<ushort, GameObject>)typeof(CGParticle).GetField("particleCache", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        GameObject prefab;
        return cache.TryGetValue(id, out prefab) ? prefab : null;
    }

    [Fact]
    public void PlayShowsTheEffectUnderItsParentAndAOneShotGoesWhenItEnds()
    {
        Transform hero = new GameObject("hero").transform;
        hero.gameObject.layer = 5;
        CGParticle.PlayLoop(7, hero);
        TestSetup.RunFrames(() => hero.childCount == 1, 3000);
        Transform loop = hero.GetChild(0);
        Assert.Equal("Particle_00007", loop.name);
        Assert.Equal(5, loop.gameObject.layer);

        // The prefab is kept: the next effect comes at once and lasts as long as its longest system.
        GameObject prefab = Cached(7);
        ParticleSystem late = new GameObject("late").AddComponent<ParticleSystem>();
        late.startDelay = 0.2f;
        late.duration = 0.3f;
        late.transform.SetParent(prefab.transform);
        CGParticle.Play(7, hero, new Vector3(1, 2, 0));
        Assert.Equal(2, hero.childCount);
        Assert.Equal(new Vector3(1, 2, 0), hero.GetChild(1).localPosition);
        PlayerLoop.RunFrame(0.45f);
        Assert.Equal(2, hero.childCount);
        PlayerLoop.RunFrame(0.1f);
        Assert.Equal(1, hero.childCount);

        // A tween moves the one-shot along its path over the same time.
        CGParticle.PlayTween(7, hero, Vector3.zero, new[] { new Vector3(10, 0, 0), new Vector3(10, 10, 0) });
        Transform flying = hero.GetChild(1);
        PlayerLoop.RunFrame(0.25f);
        Assert.Equal(new Vector3(10, 0, 0), flying.localPosition);

        // An effect played with a layer takes that layer, not its parent's.
        CGParticle.Play(7, hero, 8);
        Assert.Equal(8, hero.GetChild(2).gameObject.layer);
        Assert.Equal(8, hero.GetChild(2).GetChild(0).gameObject.layer);

        // With no callback the tween ends quietly at the path's end.
        var errors = new List<string>();
        Application.LogCallback listen = (text, stack, type) => { if (type == LogType.Exception) errors.Add(text); };
        Application.logMessageReceived += listen;
        PlayerLoop.RunFrame(0.25f);
        Application.logMessageReceived -= listen;
        Assert.Equal(new Vector3(10, 10, 0), flying.localPosition);
        Assert.Empty(errors);
    }

    [Fact]
    public void StopSwitchAndReleaseAllCache()
    {
        Transform hero = new GameObject("hero").transform;
        Transform other = new GameObject("other").transform;
        CGParticle.PlayLoop(7, hero);
        TestSetup.RunFrames(() => hero.childCount == 1, 3000);
        CGParticle.PlayLoop(7, hero);
        CGParticle.PlayLoop(7, other);
        CGParticle.PlayLoop(7);

        // Stop with a parent takes only that parent's effects; without one, every effect of the id.
        CGParticle.Stop(7, other);
        PlayerLoop.RunFrame();
        Assert.Equal(0, other.childCount);
        Assert.Equal(2, hero.childCount);
        CGParticle.Stop(7);
        PlayerLoop.RunFrame();
        Assert.Equal(0, hero.childCount);
        Assert.Equal(0, CGParticle.particleRoot.transform.childCount);

        // Switched off, effects play only when forced, and switching off stops what plays.
        CGParticle.SwitchParticle(false);
        CGParticle.PlayLoop(7, hero);
        CGParticle.Play(7, hero, true);
        Assert.Equal(1, hero.childCount);
        CGParticle.PlayLoop(7, hero);
        CGParticle.SwitchParticle(false);
        PlayerLoop.RunFrame();
        Assert.Equal(0, hero.childCount);
        CGParticle.SwitchParticle(true);

        // Releasing the cache destroys the kept prefabs; the next effect loads again.
        GameObject prefab = Cached(7);
        CGParticle.ReleaseAllCache();
        PlayerLoop.RunFrame();
        Assert.True(prefab == null);
        Assert.Null(Cached(7));
        CGParticle.PlayLoop(7, hero);
        Assert.Equal(0, hero.childCount);
        TestSetup.RunFrames(() => hero.childCount == 1, 3000);
    }
}
