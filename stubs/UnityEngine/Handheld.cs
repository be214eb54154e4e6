// Unity engine stand-in: Handheld, the device's own player. Plain: it plays nothing; it keeps the
// path it was last asked to play.
namespace UnityEngine
{
    public enum FullScreenMovieControlMode { CancelOnInput = 2, Hidden = 3 }

    public enum FullScreenMovieScalingMode { AspectFit = 1 }

    public static class Handheld
    {
        public static string playedMovie { get; private set; }

        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
        {
            playedMovie = path;
            return true;
        }
    }
}
