// Stand-in for Unity's audio module (AudioSource, AudioListener, AudioClip): keeps what is played and at what
// volume; no sound is made.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }

    /// <summary>A played clip counts as playing until Stop (no clock runs it out).</summary>
    public class AudioSource : Behaviour
    {
        [field: SerializeField] public AudioClip clip { get; set; }
        [field: SerializeField] public float volume { get; set; } = 1f;
        public bool isPlaying { get; private set; }

        /// <summary>Stand-in's own: the clip last given to PlayOneShot.</summary>
        public AudioClip LastOneShot { get; private set; }

        /// <summary>Plays clip; like Unity, not when there is no clip or the source is disabled.</summary>
        public void Play()
        {
            isPlaying = clip != null && isActiveAndEnabled;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            LastOneShot = clip;
        }
    }
}
