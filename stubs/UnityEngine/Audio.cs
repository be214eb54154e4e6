// Unity engine stand-in: AudioSource. A property holder: it plays nothing, it keeps what it was asked to play.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { this.clip = clip; isPlaying = clip != null; }
    }
}
