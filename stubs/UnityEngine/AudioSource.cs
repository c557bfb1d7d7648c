// Stand-in for Unity's engine: AudioSource (plays nothing aloud; keeps whether it plays) and the clip's length.
using System;
using System.Text;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        /// <summary>Seconds; 0 where the file does not tell it.</summary>
        public float length { get; private set; }

        /// <summary>A WAV file's length is its data chunk's size over the fmt chunk's bytes per second.</summary>
        internal static AudioClip FromBytes(byte[] data)
        {
            AudioClip clip = new AudioClip();
            if (data.Length < 12 || Encoding.ASCII.GetString(data, 0, 4) != "RIFF" || Encoding.ASCII.GetString(data, 8, 4) != "WAVE")
                return clip;
            int byteRate = 0;
            int size;
            for (int i = 12; i + 8 <= data.Length && (size = BitConverter.ToInt32(data, i + 4)) >= 0; i += 8 + size + (size & 1))
            {
                string id = Encoding.ASCII.GetString(data, i, 4);
                if (id == "fmt " && i + 20 <= data.Length)
                    byteRate = BitConverter.ToInt32(data, i + 16);
                else if (id == "data" && byteRate > 0)
                    clip.length = (float)size / byteRate;
            }
            return clip;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        private bool m_Playing;
        private float m_StartTime;

        public void Play()
        {
            m_Playing = true;
            m_StartTime = Time.unscaledTime;
        }

        public void Stop()
        {
            m_Playing = false;
        }

        /// <summary>From Play until Stop; a clip that does not loop ends once its length has passed.</summary>
        public bool isPlaying
        {
            get { return m_Playing && (loop || clip == null || clip.length <= 0f || Time.unscaledTime - m_StartTime < clip.length); }
        }
    }
}
