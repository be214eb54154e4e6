/*
 * Plays particle prefabs by numeric id, loading each prefab from an asset bundle once and keeping
 * it in a static cache for later plays. Play overloads all funnel into one private Play, which
 * either hands the cached prefab straight to ParticleLoadCallback or requests the bundle with that
 * same callback; the callback instantiates the prefab, attaches a CGParticle to it, and records it
 * in particleTable so Stop can find and destroy it. One-shot effects destroy themselves after
 * their longest particle system ends, while looping ones live until stopped. Whenever more than 30
 * prefabs are cached, the cache is pruned at most once per frame by age, with tighter age limits
 * as the cache grows.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;

public class CGParticle : MonoBehaviour
{
    /// <summary>
    /// Prefabs keyed by particle id; particleCacheTime holds the last play time of each and always
    /// gains and loses keys together with this map.
    /// </summary>
    private static Dictionary<ushort, GameObject> particleCache = new Dictionary<ushort, GameObject>();
    private static Dictionary<ushort, float> particleCacheTime = new Dictionary<ushort, float>();
    /// <summary>
    /// Count of prefabs dropped from the cache since the last Resources.UnloadUnusedAssets call.
    /// </summary>
    private static int unloadedParticleCache = 0;
    /// <summary>
    /// Live instances per id, used by Stop; instances remove themselves in OnDestroy.
    /// </summary>
    private static Dictionary<ushort, List<CGParticle>> particleTable = new Dictionary<ushort, List<CGParticle>>();
    /// <summary>
    /// Frame of the last prune, so several plays in one frame trigger at most one prune.
    /// </summary>
    private static int LastCleanFrame = 0;

    public ushort particleId;

    private static GameObject m_ParticleRoot;
    private static bool enableParticle = true;

    #region mono and property

    void OnDestroy()
    {
        // Unity gives runtime material copies names ending in "(Instance)"; destroying them here
        // frees copies that would otherwise outlive the effect, while shared asset materials are
        // left alone.
        Renderer[] allRenderer = GetComponentsInChildren<Renderer>(true);
        for (int i = 0; i < allRenderer.Length; i++)
        {
            for (int j = 0; j < allRenderer[i].sharedMaterials.Length; j++)
            {
                if (allRenderer[i].sharedMaterials[j] && allRenderer[i].sharedMaterials[j].name.Contains("(Instance)"))
                    Destroy(allRenderer[i].sharedMaterials[j]);
            }
        }

        // Stop already removes the entry before the object is actually destroyed, so the Contains
        // check keeps this from running a second removal.
        if (particleTable.ContainsKey(particleId) && particleTable[particleId].Contains(this))
        {
            particleTable[particleId].Remove(this);
        }
    }

    public static GameObject particleRoot
    {
        get
        {
            // Created lazily and named after the type; parentless effects are grouped under it.
            if (m_ParticleRoot == null)
                m_ParticleRoot = new GameObject(typeof(CGParticle).ToString());
            return m_ParticleRoot;
        }
    }

    public static void SwitchParticle(bool enable)
    {
        enableParticle = enable;
        // Disabling also destroys every playing effect, and later plays are ignored unless they
        // pass force.
        if (!enable)
        {
            Stop();
        }
    }

    #endregion


    #region Play, PlayLoop

    public static void PlayLoop(ushort particleId)
    {
        Play(particleId, true, null, Vector3.zero, Vector3.one, Quaternion.identity);
    }
    public static void PlayLoop(ushort particleId, Transform parent)
    {
        Play(particleId, true, parent, Vector3.zero, Vector3.one, Quaternion.identity);
    }
    public static void PlayLoop(ushort particleId, Transform parent, Vector3 position, Quaternion rotation)
    {
        Play(particleId, true, parent, position, Vector3.one, rotation);
    }
    public static void PlayLoop(ushort particleId, Transform parent, Vector3 scale)
    {
        Play(particleId, true, parent, Vector3.zero, scale, Quaternion.identity);
    }
    public static void PlayLoop(ushort particleId, RectTransform parent)
    {
        Play(particleId, true, parent, Vector3.zero, Vector3.one, Quaternion.identity);
    }
    public static void PlayLoop(ushort particleId, Transform parent, int layer)
    {
        Play(particleId, true, parent, Vector3.zero, Vector3.one, Quaternion.identity, layer);
    }

    public static void Play(ushort particleId)
    {
        Play(particleId, false, null, Vector3.zero, Vector3.one, Quaternion.identity);
    }
    public static void Play(ushort particleId, Transform parent)
    {
        Play(particleId, false, parent, Vector3.zero, Vector3.one, Quaternion.identity);
    }
    public static void Play(ushort particleId, Transform parent, bool force)
    {
        Play(particleId, false, parent, Vector3.zero, Vector3.one, Quaternion.identity, force:force);
    }
    public static void Play(ushort particleId, Transform parent, Vector3 position)
    {
        Play(particleId, false, parent, position, Vector3.one, Quaternion.identity);
    }
    public static void Play(ushort particleId, Transform parent, int layer)
    {
        Play(particleId, false, parent, Vector3.zero, Vector3.one, Quaternion.identity, layer);
    }
    public static void Play(ushort particleId, Vector3 position, Quaternion rotation)
    {
        Play(particleId, false, null, position, Vector3.one, rotation);
    }

    public static void PlayTween(ushort particleId, Transform parent, Vector3 position, Vector3[] path)
    {
        Play(particleId, false, parent, position, Vector3.one, Quaternion.identity, path: path);
    }
    #endregion

    #region Stop

    public static void Stop()
    {
        // Keys are copied first so the loop does not enumerate the dictionary directly.
        ushort[] allKeys = new ushort[particleTable.Count];
        particleTable.Keys.CopyTo(allKeys, 0);
        for (int i = 0; i < allKeys.Length; i ++)
        {
            List<CGParticle> data;
            if (!particleTable.TryGetValue(allKeys[i], out data))
                return;

            // Walking backwards keeps RemoveAt from shifting entries not yet visited.
            for (int j = data.Count - 1; j >= 0; j--)
            {
                Destroy(data[j].gameObject);
                data.RemoveAt(j);
            }
        }
    }

    public static void Stop(ushort particleId)
    {
        Stop(particleId, null);
    }

    public static void Stop(ushort particleId, Transform parent)
    {
        List<CGParticle> data;
        if (!particleTable.TryGetValue(particleId, out data))
            return;

        for (int i = data.Count - 1; i >= 0; i--)
        {
            // A null parent matches every instance of the id; otherwise only instances directly
            // under that parent are stopped.
            if (parent != null && parent != data[i].transform.parent)
                continue;

            Destroy(data[i].gameObject);
            data.RemoveAt(i);
        }
    }

    #endregion

    #region internal

    private static void Play(ushort particleId, bool loop, Transform parent, Vector3 position, Vector3 scale, Quaternion rotation, int layer = -1, Vector3[] path = null, bool force = false)
    {
        if (!enableParticle && !force)
            return;

        if (particleCache.ContainsKey(particleId))
        {
            // A cached prefab is handed to the callback synchronously; the parameter array order
            // must match the unpacking in ParticleLoadCallback.
            ParticleLoadCallback("Particle_" + particleId.ToString("00000"), particleCache[particleId],
                                new object[] { particleId, loop, parent, position, scale, rotation, layer, path });
        }
        else
        {
            // Ids are zero-padded to five digits, e.g. id 42 gives asset "Particle_00042" in
            // bundle "particle/particle_00042".
            string assetName = "Particle_" + particleId.ToString("00000");
            string bundlePath = "Particle/" + assetName;
            CGResource.LoadResByAB(assetName, string.Empty, bundlePath.ToLower(), ParticleLoadCallback,
                                    new object[] { particleId, loop, parent, position, scale, rotation, layer, path });
        }
    }

    static void ParticleLoadCallback(string assetName, UnityEngine.Object asset, object[] parameters)
    {
        // A failed load plays nothing and leaves no cache entry, so the next play of that id tries
        // loading again.
        if (asset == null)
            return;

        ushort particleId = (ushort)parameters[0];
        bool loop = (bool)parameters[1];
        Transform parent = (Transform)parameters[2];
        Vector3 position = (Vector3)parameters[3];
        Vector3 scale = (Vector3)parameters[4];
        Quaternion rotation = (Quaternion)parameters[5];
        int layer = (int)parameters[6];
        Vector3[] path = (Vector3[])parameters[7];

        // Every play refreshes the prefab's timestamp, so often-used effects stay younger than the
        // pruning limits.
        if (!particleCache.ContainsKey(particleId))
        {
            particleCache.Add(particleId, (GameObject)asset);
            particleCacheTime.Add(particleId, Time.realtimeSinceStartup);
        }
        else
        {
            particleCacheTime[particleId] = Time.realtimeSinceStartup;
        }

        if (!particleTable.ContainsKey(particleId))
        {
            particleTable.Add(particleId, new List<CGParticle>());
        }

        CGParticle particle = ((GameObject)Instantiate(asset)).AddComponent<CGParticle>();
        particle.particleId = particleId;
        particleTable[particleId].Add(particle);

        particle.gameObject.name = assetName;

        // Layer -1 means inherit the parent's layer, or layer 11 when there is no parent.
        if (layer == -1)
        {
            LuaHelper.SetLayerRecursively(particle.transform, parent != null && parent.gameObject != null ? parent.gameObject.layer : 11);
        }
        else
        {
            LuaHelper.SetLayerRecursively(particle.transform, layer);
        }

        // Values are local, so position, scale and rotation are relative to the parent or to
        // particleRoot.
        particle.transform.SetParent(parent != null ? parent : particleRoot.transform);
        particle.transform.localPosition = position;
        particle.transform.localScale = scale;
        particle.transform.localRotation = rotation;

        if (!loop)
        {
            // Lifetime is the latest end among child systems, e.g. one with delay 0.5 and duration
            // 2 and another with duration 1.5 gives 2.5 seconds; with no particle systems it is 0
            // and the object is destroyed at once.
            float duration = 0f;
            ParticleSystem[] particleSystems = particle.GetComponentsInChildren<ParticleSystem>(true);
            for (int i = 0; i < particleSystems.Length; i++)
            {
                duration = Mathf.Max(particleSystems[i].startDelay + particleSystems[i].duration, duration);
            }

            Destroy(particle.gameObject, duration);
            if (path != null)
            {
                // The path tween runs linearly over the same lifetime, so the effect reaches the
                // last point as it is destroyed.
                LuaHelper.TweenVector3s(delegate(Vector3 value) { particle.transform.localPosition = value; },
                                    particle.transform.localPosition,
                                        path,
                                        duration,
                                        Ease.Linear,
                                        null,
                                        particle.gameObject
                                        );
            }
        }

        if (particleCache.Count > 30 && LastCleanFrame != Time.frameCount)
        {
            ReleaseParticleCache();
        }
    }

    private static void ReleaseParticleCache()
    {
        // Ids are gathered first because removing keys from a dictionary while enumerating it
        // throws.
        List<ushort> needToRemove = new List<ushort>();
        LastCleanFrame = Time.frameCount;
        foreach (ushort removeId in particleCacheTime.Keys)
        {
            if (DetermineReleaseParticle(particleCacheTime.Count, particleCacheTime[removeId]))
            {
                needToRemove.Add(removeId);
            }
        }

        for (int i = 0; i < needToRemove.Count; ++i)
        {
            // Only the cache references are dropped here; the prefab memory is reclaimed later by
            // UnloadUnusedAssets.
            particleCache.Remove(needToRemove[i]);
            particleCacheTime.Remove(needToRemove[i]);
        }

        unloadedParticleCache += needToRemove.Count;
        // Unloading is batched: it runs once more than 20 prefabs have been dropped in total
        // across prunes.
        if (unloadedParticleCache > 20)
        {
            Resources.UnloadUnusedAssets();
            unloadedParticleCache = 0;
        }
    }

    static bool DetermineReleaseParticle(int totalParticle, float particleTimestamp)
    {
        // Age limit by cache size: 30 to 50 entries allows 20 seconds, up to 80 allows 10, up to
        // 100 allows 5, more allows 1. Boundary sizes take the earlier branch, e.g. exactly 50
        // uses 20 seconds. With 60 cached, a prefab last played 12 seconds ago is released.
        if (totalParticle >= 30 && totalParticle <= 50)
        {
            if ((Time.realtimeSinceStartup - particleTimestamp) > 20f)
            {
                return true;
            }
        }
        else if (totalParticle >= 50 && totalParticle <= 80)
        {
            if ((Time.realtimeSinceStartup - particleTimestamp) > 10f)
            {
                return true;
            }
        }
        else if (totalParticle >= 80 && totalParticle <= 100)
        {
            if ((Time.realtimeSinceStartup - particleTimestamp) > 5f)
            {
                return true;
            }
        }
        else if (totalParticle >= 100)
        {
            if ((Time.realtimeSinceStartup - particleTimestamp) > 1f)
            {
                return true;
            }
        }
        return false;
    }

    public static void ReleaseAllCache()
    {
        // Values are copied before the map is replaced, so the prefabs can still be destroyed
        // afterwards.
        var prefabs = particleCache.Values.ToArray();
        particleCache = new Dictionary<ushort, GameObject>();
        particleCacheTime.Clear();

        for (int i = 0; i < prefabs.Length; ++i)
            UnityEngine.Object.Destroy(prefabs[i]);

        // Run garbage collector.
        GC.Collect();
        // Runs after the collection so assets referenced only by collected objects can be unloaded
        // too.
        Resources.UnloadUnusedAssets();

        // Reset unloadedParticleCache.
        unloadedParticleCache = 0;
    }

    #endregion
}
