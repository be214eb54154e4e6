// Unity engine stand-in: UnityEngine.Video's VideoPlayer, named by the callbacks Lua may give it, and
// UnityEngine.Audio's AudioMixer. Property holders: they play nothing.
namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public delegate void ErrorEventHandler(VideoPlayer source, string message);
        public delegate void TimeEventHandler(VideoPlayer source, double seconds);
        public delegate void FrameReadyEventHandler(VideoPlayer source, long frameIdx);
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
    }
}
