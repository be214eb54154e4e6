// Unity engine stand-in: AudioSource. A property holder: it plays nothing, it keeps what it was asked to play.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        public void PlayOneShot(AudioClip clip) { this.clip = clip; }
    }
}
