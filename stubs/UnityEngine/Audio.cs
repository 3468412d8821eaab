// Stand-in for Unity, which can't be had here: audio clips and sources, without sound.
namespace UnityEngine
{
    /// <summary>
    /// A sound.
    /// </summary>
    public class AudioClip : Object
    {
        int _samples, _frequency;

        /// <summary>
        /// Makes a clip of lengthSamples samples at frequency samples a second.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, _samples = lengthSamples, _frequency = frequency };
        }

        /// <summary>
        /// Length in seconds.
        /// </summary>
        public float length { get { return (float)_samples / _frequency; } }
    }

    /// <summary>
    /// Plays a clip.
    /// </summary>
    public class AudioSource : Behaviour
    {
        bool _played;
        float _startTime;

        /// <summary>
        /// The clip to play.
        /// </summary>
        public AudioClip clip { get; set; }

        /// <summary>
        /// Whether the clip starts again when it ends.
        /// </summary>
        public bool loop { get; set; }

        /// <summary>
        /// Silences the source; it keeps playing.
        /// </summary>
        public bool mute { get; set; }

        /// <summary>
        /// Plays the clip from its start.
        /// </summary>
        public void Play()
        {
            _played = true;
            _startTime = Time.time;
        }

        /// <summary>
        /// True from Play until the clip has ended; always while looping.
        /// </summary>
        public bool isPlaying
        {
            get { return _played && clip != null && (loop || Time.time < _startTime + clip.length); }
        }
    }

    /// <summary>
    /// Cuts the frequencies below cutoffFrequency.
    /// </summary>
    public class AudioHighPassFilter : Behaviour
    {
        /// <summary>
        /// The cutoff in Hz.
        /// </summary>
        public float cutoffFrequency { get; set; }
    }
}
