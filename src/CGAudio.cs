using UnityEngine;

/// <summary>
/// The project's sound player: a sound id names the clip "sound_{id}", loaded through CGResource
/// and played on one AudioSource.
/// </summary>
public static class CGAudio
{
    private static AudioSource m_Source;

    public static void PlaySound(ushort soundId)
    {
        CGResource.LoadRes("sound_" + soundId, string.Empty, OnSoundLoaded);
    }

    private static void OnSoundLoaded(string assetName, Object asset, params object[] args)
    {
        AudioClip clip = asset as AudioClip;
        if (clip == null)
        {
            Debug.LogWarning("Sound not found : " + assetName);
            return;
        }

        if (m_Source == null)
        {
            m_Source = new GameObject("CGAudio").AddComponent<AudioSource>();
        }
        m_Source.PlayOneShot(clip);
    }
}
