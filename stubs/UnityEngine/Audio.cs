// Stand-in for UnityEngine.AudioClip and AudioSource: sound state only, nothing is heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public delegate void PCMReaderCallback(float[] data);
        public delegate void PCMSetPositionCallback(int position);
    }

    public class AudioSource : Behaviour
    {
        /// <summary>The stand-in's own (not a Unity API): each PlayOneShot's clip and volume scale, for the host and tests.</summary>
        public readonly List<KeyValuePair<AudioClip, float>> oneShots = new List<KeyValuePair<AudioClip, float>>();

        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool playOnAwake = true;

        public bool isPlaying { get; private set; }

        /// <summary>A source without a clip plays nothing.</summary>
        public void Play()
        {
            isPlaying = clip != null;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip != null)
            {
                oneShots.Add(new KeyValuePair<AudioClip, float>(clip, volumeScale));
            }
        }
    }
}
