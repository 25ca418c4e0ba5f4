// Stand-in for UnityEngine.Handheld (Unity engine, mobile video): there is no screen to play the
// intro movie on, so it is not played.
namespace UnityEngine
{
    public enum FullScreenMovieControlMode
    {
        Hidden = 3
    }

    public enum FullScreenMovieScalingMode
    {
        AspectFit = 1
    }

    public class Handheld
    {
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
        {
            Debug.Log("Movie " + path + " is not played here.");
            return false;
        }
    }
}
